/*
 * Runs the engine's full lifecycle in order: Preinitialization with a config path, Start,
 * IsStarted true, Stop, IsStarted false, then Finalization. An engine left running by another test
 * is stopped first.
 */
using System;
using MinoBex;
using Xunit;

namespace MinoBex.Tests
{
    public class EngineStartTests
    {
        [Fact]
        public void StartThenIsStartedThenStop()
        {
            if (Engine.IsStarted()) Engine.Stop();
            Assert.True(Engine.Preinitialization(new CPreinitialization { m_ConfigPath = "/tmp" }));
            Assert.True(Engine.Start(IntPtr.Zero, new StandIn.SyncNow()));
            Assert.True(Engine.IsStarted());
            Engine.Stop();
            Assert.False(Engine.IsStarted());
            Assert.True(Engine.Finalization());
        }
    }
}
