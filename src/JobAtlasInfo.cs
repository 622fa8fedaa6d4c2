/*
 * Plain data holder pairing a job name string with a UISprite reference.
 */
using UnityEngine;

public class JobAtlasInfo {
    public string jobname;
    public UISprite sprite;
}
