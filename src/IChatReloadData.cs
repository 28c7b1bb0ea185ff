/*
 * A contract for chat objects that reload from a dictionary of string keys to objects.
 */
using System.Collections.Generic;

public interface IChatReloadData
{
    void ReloadData(Dictionary<string, object> data);
}
