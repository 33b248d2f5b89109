/*
 * Writes a SaveData snapshot as JSON to a fixed file under Application.persistentDataPath and
 * reads it back. DataSave overwrites any earlier save. LoadGame returns null and logs an error
 * when the file is missing.
 */
using System.IO;
using UnityEngine;

public static class SaveSystem
{
    public static void DataSave(VariablesToSaveManager vtsm)
    {
        string path = Application.persistentDataPath + "/saveData.ass";
        FileStream stream = new FileStream(path, FileMode.Create);

        SaveData data = new SaveData(vtsm);

        StreamWriter writer = new StreamWriter(stream);
        writer.Write(JsonUtility.ToJson(data));
        // Closing the writer flushes the JSON and also closes the underlying file stream.
        writer.Close();
    }

    public static SaveData LoadGame()
    {
        string path = Application.persistentDataPath + "/saveData.ass";
        
        if(File.Exists (path))
        {
            FileStream stream = new FileStream(path, FileMode.Open);
            using StreamReader reader = new StreamReader(stream);

            SaveData data = JsonUtility.FromJson<SaveData>(reader.ReadToEnd());
            reader.Close();
            return data;
        } else
        {
            Debug.LogError("Salvataggio non trovato in " + path);
            return null;
        }
        
    }
}
