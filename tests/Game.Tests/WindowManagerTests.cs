/*
 * Records each probe window's freeze, unfreeze, finish and update calls in a shared log. It checks
 * the order in which WindowManager makes them across pushes and pops.
 */
using System.Collections.Generic;
using Xunit;

public class WindowManagerTests
{
    static readonly List<string> log = new List<string>();

    abstract class Probe : AWindow
    {
        public override void OnFreeze() => log.Add(GetType().Name + " freeze");
        public override void OnUnfreeze() => log.Add(GetType().Name + " unfreeze");
        public override void OnFinish() => log.Add(GetType().Name + " finish");
        public override void Update() => log.Add(GetType().Name + " update");
    }

    class A : Probe { }
    class B : Probe { }
    class C : Probe { }

    [Fact]
    public void OnlyTheTopUpdatesAndPopsFinishBeforeUnfreezingTheNewTop()
    {
        var windows = new WindowManager();
        windows.Push<A>();
        windows.Push<B>();
        windows.Update();
        windows.Push<C>();
        windows.Pop<B>();
        windows.Pop();
        windows.Push<B>();
        windows.Push<C>();
        windows.PopUntil<A>();
        windows.PopUntil<B>();
        // Popping C unfreezes B before B is finished, and PopUntil<B> with no B left logs nothing
        // and leaves A on top.
        Assert.Equal(new[] { "A freeze", "B update", "B freeze", "B finish", "C finish", "A unfreeze",
            "A freeze", "B freeze", "C finish", "B unfreeze", "B finish", "A unfreeze" }, log);
        Assert.IsType<A>(windows.Current());
    }
}
