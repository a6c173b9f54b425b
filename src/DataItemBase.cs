using System;
using System.Collections.Generic;

/// <summary>
/// Base of the rows that data modules hold. The helpers read the ';'/',' lists of the crew and
/// item rows and build their descriptions.
/// </summary>
public abstract class DataItemBase
{
    /// <summary>
    /// The non-empty parts of text split by separator.
    /// </summary>
    protected static List<string> SplitList(string text, char separator)
    {
        return new List<string>(text.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries));
    }

    protected static List<int> SplitIntList(string text, char separator)
    {
        return SplitList(text, separator).ConvertAll(int.Parse);
    }

    /// <summary>
    /// Each description line with "XXX" replaced by its value at this level, joined by newlines.
    /// </summary>
    protected static string JoinDes(List<string> listDes, List<int> listDesValue, int level)
    {
        string des = string.Empty;
        for (int i = 0; i < listDes.Count; i++)
        {
            des += listDes[i].Replace("XXX", GameTools.DesValueString(listDesValue[i], level));
            if (i != listDes.Count - 1)
            {
                des += "\n";
            }
        }
        return des;
    }
}
