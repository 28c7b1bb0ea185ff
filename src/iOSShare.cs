/*
 * Callback types for avatar results: one receives a Texture, the other a string-keyed dictionary.
 */
using System.Collections.Generic;

public delegate void GetUserAvatarResult(UnityEngine.Texture texture);
public delegate void GetAvatarTextureResult(Dictionary<string, object> results);
