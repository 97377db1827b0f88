/// <summary>
/// Holds two assembly-wide static dictionaries mapping strings to integers.
/// </summary>
internal class StringSwitchTables
{
    internal static System.Collections.Generic.Dictionary<string, int> FirstTable;
    internal static System.Collections.Generic.Dictionary<string, int> SecondTable;
}
