/*
 * Declares a callback signature that receives an actor, an ActionType value and an untyped
 * argument array.
 */
using UnityEngine;

public delegate void ActionCallback(sdGameActor actor, ActionType type, object[] userdata);
