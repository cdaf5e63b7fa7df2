/*
 * Reads and writes whole text config files: ReadConfig returns the trimmed content, or null when
 * the file is missing, and WriteConfig replaces the file with the given content.
 */
using System.IO;
using UnityEngine;
public class ConfigUtil
{
    /// <summary>
    /// 读取配置文件
    /// </summary>
    /// <param name="configPath">配置文件路径</param>
    public static string ReadConfig(string configPath)
    {
        if (!File.Exists(configPath))
        {
            Debug.LogError("Config is not find!");
            return null;
        }
        StreamReader sr = File.OpenText(configPath);
        // Trim removes the newline that WriteConfig adds, so writing and then reading returns the
        // same text when it has no leading or trailing whitespace.
        string info = sr.ReadToEnd().Trim();
        sr.Close();
        return info;
    }
    
    /// <summary>
    /// 写入配置文件
    /// </summary>
    /// <param name="configPath">路径</param>
    /// <param name="content">内容</param>
    public static void WriteConfig(string configPath, string content)
    {
        Debug.Log(content);
        // An empty path or empty content writes nothing and leaves any existing file untouched.
        if (string.IsNullOrEmpty(configPath) || string.IsNullOrEmpty(content))
        {
            return;
        }
        if (File.Exists(configPath))
        {
            File.Delete(configPath);
        }
        StreamWriter sw = File.CreateText(configPath);
        sw.WriteLine(content);
        sw.Close();
    }
}
