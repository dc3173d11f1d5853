/// <summary>
/// Subclasses AsyncQueue with the same three type parameters and constraints, adding no members of
/// its own.
/// </summary>
public class InstancedAsyncQueue<AsyncQueueType, RequestType, ResponseType> : AsyncQueue<AsyncQueueType, RequestType, ResponseType>
    where AsyncQueueType : class
    where RequestType : AsyncQueue<AsyncQueueType, RequestType, ResponseType>.BaseRequest
    where ResponseType : AsyncQueue<AsyncQueueType, RequestType, ResponseType>.BaseResponse, new()
{
}
