using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class DebugTests : Play
{
    readonly ITestOutputHelper o; public DebugTests(ITestOutputHelper o) { this.o = o; }
    [Fact]
    public void Dbg()
    {
        Start("03 - RandomTop");
        Run("wait 1.5");
        TapAt(new Vector3(10, 5, -45));
        for (int i = 0; i < 16; i++) {
            Run("wait 0.05");
            var b = Find("Bomb(Clone)"); var e = Find("Explosion(Clone)");
            o.WriteLine($"{Time.time:F2} bomb {(b ? b.transform.position.ToString() : "-")} expl {(e ? e.transform.position.ToString() : "-")} p1 {(Find("TargetPiece1") ? 1 : 0)}");
        }
        Run("wait 3.5");
        TapAt(Find("DragonLink1").transform.position + new Vector3(0, 2.5f, 0));
        for (int i = 0; i < 12; i++) {
            Run("wait 0.05");
            var b = Find("Bomb(Clone)"); var e = Find("Explosion(Clone)");
            o.WriteLine($"{Time.time:F2} bomb {(b ? b.transform.position.ToString() : "-")} expl {(e ? e.transform.position.ToString() : "-")} link {Find("DragonLink1")?.transform.position}");
        }
        foreach (var l in Engine.Log) o.WriteLine(l);
    }
}
