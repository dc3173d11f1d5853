using System;

/// <summary>
/// A value that arrives later; SetDoneProc runs once it has, at once if it already has.
/// </summary>
public class Future<T>
{
    protected bool done;
    protected T result;
    private Action<Future<T>> doneProcs;

    public T value
    {
        get { return result; }
    }

    public void SetDoneProc(Action<Future<T>> proc)
    {
        if (done)
            proc(this);
        else
            doneProcs += proc;
    }

    protected void Done()
    {
        done = true;
        var procs = doneProcs;
        doneProcs = null;
        if (procs != null)
            procs(this);
    }
}
