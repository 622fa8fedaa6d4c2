/// <summary>
/// Signature of a load callback: the request's parameters and the loaded object.
/// </summary>
public delegate void ResLoadDelegate(ResLoadParams param, UnityEngine.Object obj);
