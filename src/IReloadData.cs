/*
 * A contract for objects that expose their data dictionary and reload from a new one.
 */
using System.Collections.Generic;

public interface IReloadData
{
    Dictionary<string , object> Data { get ; }

    void ReloadData(Dictionary<string , object> data);
}
