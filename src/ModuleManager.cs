using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Hands each table of a server answer's changeObject to the data handler whose _tableName it
/// names. Every data handler of the game is made on the first hand-out, so none misses its table.
/// </summary>
public class ModuleManager : ConfigHandler<ModuleManager>
{
	private static readonly Dictionary<string, Action<object>> _tables = new Dictionary<string, Action<object>>();

	private static bool _handlersMade;

	/// <summary>
	/// Called by each data handler once its config is loaded.
	/// </summary>
	public static void RegisterTable(string tableName, Action<object> setTable)
	{
		_tables[tableName] = setTable;
	}

	public void SetObjects(Dictionary<string, object> changeObject)
	{
		if (changeObject == null)
			return;
		MakeHandlers();
		foreach (KeyValuePair<string, object> kvp in changeObject)
		{
			Action<object> setTable;
			if (_tables.TryGetValue(kvp.Key, out setTable))
				setTable(kvp.Value);
			else
				Common.Log("no handler for table " + kvp.Key);
		}
	}

	private static void MakeHandlers()
	{
		if (_handlersMade)
			return;
		_handlersMade = true;
		foreach (Type type in typeof(ModuleManager).Assembly.GetTypes())
		{
			for (Type baseType = type.BaseType; baseType != null && !type.IsAbstract && !type.ContainsGenericParameters; baseType = baseType.BaseType)
			{
				if (baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(DataHandler<>))
				{
					baseType.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null);
					break;
				}
			}
		}
	}
}
