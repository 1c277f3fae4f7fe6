/// <summary>
/// NGUI callback that receives a single string.
/// </summary>
public delegate void StringCallback (string s);
