// Stand-in for UniClipboard, the plug-in that reads and writes the phone's clipboard. It is a stand-in:
// the clipboard is one process-wide string, so what SetText puts there GetText gives back.
public static class UniClipboard
{
    private static string text = "";

    public static void SetText(string str)
    {
        text = str ?? "";
    }

    public static string GetText()
    {
        return text;
    }
}
