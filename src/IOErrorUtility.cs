using System;
using System.IO;

public static class IOErrorUtility
{
    // An error reading or writing the device's storage shows the major-error popup, on the main thread
    // whatever thread the error came on; other errors are left to their caller.
    public static void ShowPopupIfIOError(Exception e)
    {
        if (e is IOException)
            GameQueue.Do(() => null, response => MajorErrorManager.Show(MajorErrorManager.Situation.Retry, "io_error", "io_error_message"));
    }
}
