using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// Runs its requests one after another on a background thread of its own, where ProcessRequest fills
/// each request's response, and answers on the main thread: once a frame, Update calls the callback of
/// every request that is done, in order. QueueType is the queue's own class, which names the thread.
/// </summary>
public class AsyncQueue<QueueType, RequestType, ResponseType> : MonoBehaviour
    where QueueType : class
    where RequestType : AsyncQueue<QueueType, RequestType, ResponseType>.BaseRequest
    where ResponseType : AsyncQueue<QueueType, RequestType, ResponseType>.BaseResponse, new()
{
    public delegate void Callback(ResponseType response);

    public class BaseRequest
    {
        public Callback callback;
    }

    public class BaseResponse
    {
    }

    private readonly Queue<RequestType> pending = new Queue<RequestType>();
    private readonly Queue<KeyValuePair<RequestType, ResponseType>> answered = new Queue<KeyValuePair<RequestType, ResponseType>>();
    private Thread worker;
    private bool stopping;

    public void Enqueue(RequestType request)
    {
        lock (pending)
        {
            pending.Enqueue(request);
            if (worker == null)
            {
                worker = new Thread(Work) { IsBackground = true, Name = typeof(QueueType).Name };
                worker.Start();
            }
            Monitor.Pulse(pending);
        }
    }

    // Called on the background thread.
    protected virtual void ProcessRequest(RequestType request, ResponseType response)
    {
    }

    private void Work()
    {
        while (true)
        {
            RequestType request;
            lock (pending)
            {
                while (pending.Count == 0 && !stopping)
                    Monitor.Wait(pending);
                if (stopping)
                    return;
                request = pending.Dequeue();
            }
            var response = new ResponseType();
            try
            {
                ProcessRequest(request, response);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            lock (answered)
                answered.Enqueue(new KeyValuePair<RequestType, ResponseType>(request, response));
        }
    }

    private void Update()
    {
        while (true)
        {
            KeyValuePair<RequestType, ResponseType> done;
            lock (answered)
            {
                if (answered.Count == 0)
                    return;
                done = answered.Dequeue();
            }
            if (done.Key.callback != null)
                done.Key.callback(done.Value);
        }
    }

    // The thread ends with its queue; requests not yet run are dropped.
    private void OnDestroy()
    {
        lock (pending)
        {
            stopping = true;
            Monitor.PulseAll(pending);
        }
    }
}
