using System;

/// <summary>
/// A queue of plain work: a request carries one background callback, and its callback receives what
/// that returned (null for the one that returns nothing).
/// </summary>
public class WorkQueue : AsyncQueue<WorkQueue, WorkQueue.Request, WorkQueue.Response>
{
    public class Request : BaseRequest
    {
        public Action backgrundNoReturnCallback;
        public Func<object> backgrundCallback;
        public Func<object, object> backgroundOneParamCallback;
        public object backgroundParam;
    }

    public class Response : BaseResponse
    {
        public object result;
    }

    protected override void ProcessRequest(Request request, Response response)
    {
        if (request.backgrundNoReturnCallback != null)
            request.backgrundNoReturnCallback();
        else if (request.backgrundCallback != null)
            response.result = request.backgrundCallback();
        else if (request.backgroundOneParamCallback != null)
            response.result = request.backgroundOneParamCallback(request.backgroundParam);
    }
}
