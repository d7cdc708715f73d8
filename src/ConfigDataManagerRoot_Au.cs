/*
 * Holds seven config tables as deserialized containers and looks up rows in them by string key.
 * LoadAll must run before any Get method. It reads each table's bytes from a TextAsset at the
 * Resources path ConfigBin/<name> and deserializes them with BinaryFormatter. It then casts the
 * result with as, which yields null if the stored object has another type. Each Get method calls
 * TryGetValue on the container's Dict, logs an error when no row matches and returns null in that
 * case.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using UnityEngine;

[Serializable]
public class ConfigDataManagerRoot_Au : SingletonTemplate<ConfigDataManagerRoot_Au>
{
	public t_Actor_Container Actor_Container;
	public t_Level_Container Level_Container;
	public t_CultivateEquipment_Container CultivateEquipment_Container;
	public t_CultivateProps_Container CultivateProps_Container;
	public t_CultivateDecoration_Container CultivateDecoration_Container;
	public t_CultivateWashBathThings_Container CultivateWashBathThings_Container;
	public t_Language_Container Language_Container;

	/// <summary>
	/// Returns the t_Actor for key, or null after logging; the other Get methods follow the same
	/// steps. Calling any of them before LoadAll finds the container null and throws
	/// NullReferenceException.
	/// </summary>
	public t_Actor GetActor(string key)
	{
		t_Actor result = null;
		Actor_Container.Dict.TryGetValue(key, out result);
		if (null == result)
		{
			Debug.LogError("can't find the key " + key + " in t_Actor");
		}
		return result;
	}

	public t_Level GetLevel(string key)
	{
		t_Level result = null;
		Level_Container.Dict.TryGetValue(key, out result);
		if (null == result)
		{
			Debug.LogError("can't find the key " + key + " in t_Level");
		}
		return result;
	}

	public t_CultivateEquipment GetCultivateEquipment(string key)
	{
		t_CultivateEquipment result = null;
		CultivateEquipment_Container.Dict.TryGetValue(key, out result);
		if (null == result)
		{
			Debug.LogError("can't find the key " + key + " in t_CultivateEquipment");
		}
		return result;
	}

	public t_CultivateProps GetCultivateProps(string key)
	{
		t_CultivateProps result = null;
		CultivateProps_Container.Dict.TryGetValue(key, out result);
		if (null == result)
		{
			Debug.LogError("can't find the key " + key + " in t_CultivateProps");
		}
		return result;
	}

	public t_CultivateDecoration GetCultivateDecoration(string key)
	{
		t_CultivateDecoration result = null;
		CultivateDecoration_Container.Dict.TryGetValue(key, out result);
		if (null == result)
		{
			Debug.LogError("can't find the key " + key + " in t_CultivateDecoration");
		}
		return result;
	}

	public t_CultivateWashBathThings GetCultivateWashBathThings(string key)
	{
		t_CultivateWashBathThings result = null;
		CultivateWashBathThings_Container.Dict.TryGetValue(key, out result);
		if (null == result)
		{
			Debug.LogError("can't find the key " + key + " in t_CultivateWashBathThings");
		}
		return result;
	}

	public t_Language GetLanguage(string key)
	{
		t_Language result = null;
		Language_Container.Dict.TryGetValue(key, out result);
		if (null == result)
		{
			Debug.LogError("can't find the key " + key + " in t_Language");
		}
		return result;
	}

	public void LoadAll() {

		// The containers are assigned in this order, so calling LoadAll again reloads every table
		// from its asset.
		Actor_Container = Load("t_Actor") as t_Actor_Container;
		Level_Container = Load("t_Level") as t_Level_Container;
		CultivateEquipment_Container = Load("t_CultivateEquipment") as t_CultivateEquipment_Container;
		CultivateProps_Container = Load("t_CultivateProps") as t_CultivateProps_Container;
		CultivateDecoration_Container = Load("t_CultivateDecoration") as t_CultivateDecoration_Container;
		CultivateWashBathThings_Container = Load("t_CultivateWashBathThings") as t_CultivateWashBathThings_Container;
		Language_Container = Load("t_Language") as t_Language_Container;
	}

	private object Load(string name)
	{
		var formatter = new BinaryFormatter();
		// Resources.Load returns null for a missing asset, so a wrong name throws
		// NullReferenceException here when .bytes is read.
		var ms = new MemoryStream(Resources.Load<TextAsset>("ConfigBin/" + name).bytes);
		// An exception from Deserialize propagates out of LoadAll, so the containers after the
		// failing one keep their previous values.
		var result = formatter.Deserialize(ms);
		ms.Close();
		return result;
	}
}
