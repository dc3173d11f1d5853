using System;
using UnityEngine;

/// <summary>
/// GameQueue is a WorkQueue specialized for game use cases. It adds optimisations 
/// and the usage methods are different. Callbacks can only exist in the foreground 
/// thread. Note that Behaviours, WWW callbacks etc can only execute in the
/// foreground thread, so please respect the limitations.
/// </summary>
public class GameQueue : Singleton<GameQueue> {
    public static void Do(Action backgroundNoReturnCallback)
    {
        // A request with no foreground callback runs its background work and reports nothing back.
        var request = new WorkQueue.Request
        {
            backgrundNoReturnCallback = backgroundNoReturnCallback
        };

        Singleton<GameQueue>.Instance._queue.Enqueue(request);
    }

    public static void Do(Func<object> backgroundCallback, AsyncQueue<WorkQueue, WorkQueue.Request, WorkQueue.Response>.Callback foregroundCallback)
    {
        var request = new WorkQueue.Request
        {
            backgrundCallback = backgroundCallback,
            callback = foregroundCallback
        };
        Singleton<GameQueue>.Instance._queue.Enqueue(request);
    }

    public static void Do(Func<object, object> backgroundCallback, object theParam, AsyncQueue<WorkQueue, WorkQueue.Request, WorkQueue.Response>.Callback foregroundCallback)
    {
        // theParam is handed to backgroundCallback on the background side; the result arrives
        // through foregroundCallback.
        var request = new WorkQueue.Request
        {
            backgroundOneParamCallback = backgroundCallback,
            callback = foregroundCallback,
            backgroundParam = theParam
        };

        Singleton<GameQueue>.Instance._queue.Enqueue(request);
    }

    private WorkQueue _queue;
    public WorkQueue queue
    {
     get
     {
       return _queue;
     }
    }

    private void Awake()
    {
        // The WorkQueue lives as a component on the same GameObject, so destroying that object
        // ends the queue.
        _queue = gameObject.AddComponent<WorkQueue>();
    }
}
