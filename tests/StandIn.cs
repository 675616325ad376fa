using System;
using System.Runtime.InteropServices;
using MinoBex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MinoBex.Tests
{
    /// <summary>
    /// The stand-in's own calls (the hardware's side) and a synchronous ISyncController.
    /// </summary>
    internal static class StandIn
    {
        internal const string Lib = "libMeldaTraEngine.so";

        internal class SyncNow : BaseTypes.ISyncController
        {
            public object SyncController_Invoke(Delegate method, object[] args) { return method.DynamicInvoke(args); }
            public IAsyncResult SyncController_BeginInvoke(Delegate method, object[] args) { method.DynamicInvoke(args); return null; }
        }

        /// <summary>
        /// Starts the engine with a synchronous controller unless it runs already.
        /// </summary>
        internal static void Started()
        {
            if (!Engine.IsStarted())
                Assert.True(Engine.Start(IntPtr.Zero, new SyncNow()));
        }
    }
}
