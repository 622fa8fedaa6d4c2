/*
 * Declares an empty MonoBehaviour subclass with no fields or methods.
 */
using System.Net.Sockets;
using UnityEngine;

public class sdMovieBase : MonoBehaviour {
}
