// Stand-in for Easy Save 2's ES2 (not Easy Save): keeps each saved value as a "key=value" line of
// one text file, ES2.txt in the current directory, so that what one run saves the next run loads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public static class ES2
{
    const string path = "ES2.txt";

    static Dictionary<string, string> Read() =>
        File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

    public static void Save<T>(T value, string key)
    {
        Dictionary<string, string> values = Read();
        values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
        File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
    }

    public static T Load<T>(string key) => (T)Convert.ChangeType(Read()[key], typeof(T), CultureInfo.InvariantCulture);

    public static bool Exists(string key) => Read().ContainsKey(key);
}
