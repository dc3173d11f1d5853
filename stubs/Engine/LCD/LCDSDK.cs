// Stand-in for the account SDK's binding (LCD), a sign-in service that is not rebuilt here: it keeps the
// handler it was started with and whether it is paused, and a session update or an error reaches the handler
// only when its caller raises one, as the SDK's servers would.
namespace LCD
{
    public interface EventHandler
    {
        void OnRemoteMessage(string message, string extra);
        void OnSDKWebViewProcess(SDKWebViewProcess process);
        void OnSessionError(LCDError error);
        void OnSessionUpdate(string accessToken, LCD.User.User user);
    }

    public enum SDKWebViewProcess { }

    public class LCDError
    {
        public enum ErrorType { NetworkError, AuthenticationFailure, TransactionCancelled }

        public ErrorType errorType;
        public int errorCode;
        public string errorMessage;
    }
}

namespace LCD.User
{
    public class User
    {
        public long userId;
    }
}

namespace LCD.LCDSDK
{
    public static class LCDSDK
    {
        public static EventHandler handler { get; private set; }
        public static bool paused { get; private set; }

        public static void Init(EventHandler eventHandler) { handler = eventHandler; paused = false; }
        public static void Pause() { paused = true; }
        public static void Resume() { paused = false; }

        // What the SDK's servers would send to the handler.
        public static void RaiseSessionUpdate(string accessToken, LCD.User.User user) { handler.OnSessionUpdate(accessToken, user); }
        public static void RaiseSessionError(LCDError error) { handler.OnSessionError(error); }
    }
}
