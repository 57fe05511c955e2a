using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
/// <summary>
/// Saves each value in its own file, named after it, in Application.persistentDataPath. A name never
/// saved reads as the default given, and a saved value is read back as the default's type.
/// </summary>
public static class SerializationManager
{
	private static string FilePath(string name)
	{
		return Path.Combine(Application.persistentDataPath, name + ".xml");
	}

	public static void SaveFile(string name, object value)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		using (FileStream stream = File.Create(SerializationManager.FilePath(name)))
		{
			new XmlSerializer(value.GetType()).Serialize(stream, value);
		}
	}

	public static object ReadFileObject(string name, object defaultValue)
	{
		if (!File.Exists(SerializationManager.FilePath(name)))
		{
			return defaultValue;
		}
		using (FileStream stream = File.OpenRead(SerializationManager.FilePath(name)))
		{
			return new XmlSerializer(defaultValue.GetType()).Deserialize(stream);
		}
	}

	public static bool ReadFileBool(string name, bool defaultValue)
	{
		return (bool)SerializationManager.ReadFileObject(name, defaultValue);
	}
}
