// Stand-in for the host's background-task helper (LORVAVEX.PROCNASA.BackgroundTask): RunMethod starts a worker
// thread (kept in ThreadToRun); FireEvent, from any thread, raises GralCallBack on the UI thread the object was
// made on, in the order the events were fired.
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace LORVAVEX.PROCNASA.BackgroundTask
{
    /// <summary>What a worker reports to the UI.</summary>
    public class CLS_BackgroundResponseInfo
    {
        public string StepCustom { get; set; }
        public object Obj { get; set; }
        public string MssgError { get; set; }
        public string StrValue { get; set; }
        public string MssgGral { get; set; }
        public string MssgDet { get; set; }
        public DataTable TableValue { get; set; }
        public int IntValue { get; set; }
        public bool BoolValue { get; set; }
    }

    public class CLS_BackgroundResponse : EventArgs
    {
        public CLS_BackgroundResponse(CLS_BackgroundResponseInfo response) { Response = response; }
        public CLS_BackgroundResponseInfo Response { get; }
    }

    public class CLS_BackgroundCallBack
    {
        private readonly SynchronizationContext _ui;

        /// <summary>Must be made on the UI thread: events are raised there.</summary>
        public CLS_BackgroundCallBack()
        {
            _ui = SynchronizationContext.Current as WindowsFormsSynchronizationContext
                  ?? (SynchronizationContext)new WindowsFormsSynchronizationContext();
        }

        public event EventHandler<CLS_BackgroundResponse> GralCallBack;

        /// <summary>The worker thread last started by RunMethod.</summary>
        public Thread ThreadToRun { get; private set; }

        /// <summary>Starts <paramref name="thread"/> as a background thread.</summary>
        public void RunMethod(Thread thread)
        {
            if (thread == null) throw new ArgumentNullException(nameof(thread));
            ThreadToRun = thread;
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>Posts GralCallBack to the UI thread (asynchronously, in order).</summary>
        public void FireEvent(CLS_BackgroundResponseInfo info)
        {
            var args = new CLS_BackgroundResponse(info);
            _ui.Post(_ => GralCallBack?.Invoke(this, args), null);
        }
    }
}
