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
        Run("press Pause", "press Mute");
        o.WriteLine(System.IO.File.ReadAllText(Prefs));
        Host.Start("03 - RandomTop", Prefs);
        o.WriteLine(System.IO.File.ReadAllText(Prefs));
        Run("wait 0.1");
        o.WriteLine(Get<AudioSource>("Main Camera").enabled.ToString());
        foreach (var l in Engine.Log) o.WriteLine(l);
    }
}
