/*
 * Checks that the bits balance starts at 200 on empty prefs and stops at zero when overspent. It
 * then checks that the balance survives a PlayerPrefs save, an engine reset and a reload into a
 * new component.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BitsTests
{
    public BitsTests()
    {
        // Every test starts from a reset engine. The shared engine is also why parallel tests are
        // turned off for the assembly.
        Engine.Reset();
        Engine.Echo = false;
    }

    [Fact]
    public void FirstRunSeeds200_OverspendingEmpties_BalanceSurvivesSaveAndReload()
    {
        GameObject go = new GameObject("Bits");
        UnityEngine.UI.Text display = go.AddComponent<UnityEngine.UI.Text>();
        Bits bits = go.AddComponent<Bits>();
        bits.BitsDisplayText = display;
        Engine.Step();
        Assert.Equal("200", display.text);
        Assert.Equal(200, bits.GetBits());

        bits.RemoveBits(50);
        bits.AddBits(5);
        // 200 - 50 + 5 = 155, and the "bits" pref already holds it.
        Assert.Equal(155, PlayerPrefs.GetInt("bits"));
        // Taking 500 from 155 leaves 0, not a negative number, so the later AddBits(30) saves 30.
        bits.RemoveBits(500);
        Assert.Equal(0, bits.GetBits());
        bits.AddBits(30);

        string file = Path.GetTempFileName();
        try
        {
            PlayerPrefs.FilePath = file;
            PlayerPrefs.Save();
            Engine.Reset();
            PlayerPrefs.Load(file);
        }
        finally { File.Delete(file); }
        Bits again = new GameObject("Bits").AddComponent<Bits>();
        again.BitsDisplayText = again.gameObject.AddComponent<UnityEngine.UI.Text>();
        Engine.Step();
        Assert.Equal(30, again.GetBits());
        Assert.Empty(Engine.Errors);
    }
}
