/*
 * Stores and reads a 2D PathPointState grid as JSON, either as a file on the user's desktop or
 * from a Unity Resources text asset; a null or empty name falls back to AOMap.
 */
using System;
using System.IO;
using UnityEngine;
using Newtonsoft.Json;
using Assets.Scripts.GameLogic;

public static class MapLoader
{
    public static void SaveMapOnDesktop(PathPointState[,] map, string fileName)
    {
        // A backslash joins the folder and name, so an empty name writes Desktop\AOMap.json.
        var fileFullPath = $@"{filePath}\{(string.IsNullOrEmpty(fileName) ? "AOMap" : fileName)}.json";
        var json = JsonConvert.SerializeObject(map);
        File.WriteAllText(fileFullPath, json);
    }

    public static PathPointState[,] LoadMapFromDesktop(string fileName)
    {
        var fileFullPath = $@"{filePath}\{(string.IsNullOrEmpty(fileName) ? "AOMap" : fileName)}.json";
        // A missing file yields null instead of an exception.
        if (!File.Exists(fileFullPath)) return null;
        var json = File.ReadAllText(fileFullPath);
        return JsonConvert.DeserializeObject<PathPointState[,]>(json);
    }

    public static PathPointState[,] LoadMapFromResources(string fileName)
    {
        // The name is used as a Resources path without the .json extension.
        var json = Resources.Load<TextAsset>(string.IsNullOrEmpty(fileName) ? "AOMap" : fileName).text;
        return JsonConvert.DeserializeObject<PathPointState[,]>(json);
    }

    static readonly string filePath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
}
