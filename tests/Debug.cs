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
        Start("03 - RandomTop", "highscore=3");
        clsGlobalsGameState.INST.setLoadNextScene();
        Run("wait 0.1");
        o.WriteLine(Engine.SceneName + " " + Time.timeSinceLevelLoad + " " + (Find("StatsScreen") != null));
        foreach (var l in Engine.Log) o.WriteLine(l);
    }
}
