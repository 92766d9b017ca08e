/*
 * Covers weather and lighting settings, quality-dependent components, UI helpers, input mapping
 * and local reminders. The weather tests either write PlayerPrefs and read them back through
 * ChallengerWeatherCondition or build conditions directly. The light and quality tests build
 * components on inactive objects via Inactive, set their fields, activate them and step frames.
 * The static QualitySet values they change are set back within the test. The last test broadcasts
 * pause, focus and quit to the scene and reads NotificationManager.Pending.
 */
using System;
using System.Linq;
using System.Reflection;
using Assets.SimpleAndroidNotifications;
using Rewired.UI.ControlMapper;
using UnityEngine;
using Xunit;
using Hours = ChallengerWeatherCondition.WeatherHours;
using State = ChallengerWeatherCondition.WeatherState;

public class SettingsTests : Hosted
{
    [Theory]
    [InlineData(0.3f, 0.1f, "day", State.NORMAL, Hours.DAY)]
    [InlineData(0.75f, 0.6f, "dawn", State.RAIN, Hours.DAWN)]
    [InlineData(0.6f, 0.5f, "night", State.CLOUDSANDFOG, Hours.NIGHT)]
    [InlineData(0.5f, 0.5f, "noon", State.FOG, Hours.DAY)]
    [InlineData(0.6f, 0.1f, "day", State.CLOUDS, Hours.DAY)]
    public void WeatherFromSettings(float clouds, float fog, string time, State state, Hours hours)
    {
        PlayerPrefs.SetFloat("weatherclouds", clouds);
        PlayerPrefs.SetFloat("weatherfog", fog);
        PlayerPrefs.SetFloat("weatherwind", 0.37f);
        PlayerPrefs.SetString("weathertime", time);
        var w = ChallengerWeatherCondition.GetFromSettings();
        Assert.Equal(state, w.weatherState);
        Assert.Equal(hours, w.hours);
        // A stored wind of 0.37 must come out as 7 in every row.
        Assert.Equal(7f, w.Wind);
    }

    [Fact]
    public void RandomWeatherKeepsEachStatesValues()
    {
        // The fixed seed makes the 300 random conditions repeatable. Each must satisfy four rules:
        // Rain is true only in RAIN, a nonzero template occurs only with RAIN, wind is 0 or in [5,
        // 25), and clouds are 0 for NORMAL, 1 for RAIN or SNOW and 0.8 otherwise.
        UnityEngine.Random.InitState(7);
        for (int i = 0; i < 300; i++)
        {
            var w = new ChallengerWeatherCondition();
            Assert.Equal(w.weatherState == State.RAIN, w.Rain);
            Assert.True(w.weatherState == State.RAIN || w.weatherTemplate == 0);
            Assert.True(w.Wind == 0 || (w.Wind >= 5 && w.Wind < 25));
            Assert.Equal(w.weatherState == State.NORMAL ? 0f : w.weatherState == State.RAIN || w.weatherState == State.SNOW ? 1f : 0.8f, w.Clouds);
        }
    }

    [Fact]
    public void WeatherDescribesItself()
    {
        var rain = new ChallengerWeatherCondition(Hours.NIGHT, 0, 0, State.RAIN);
        Assert.Equal("Night\nRain", rain.getMeteoDescription());
        Assert.Equal("night_rain", rain.getMeteoIcon());
        Assert.Equal("NIGHT", rain.getWeatherSetString());
        var mist = new ChallengerWeatherCondition(Hours.DAWN, 0, 0, State.CLOUDSANDFOG);
        Assert.Equal("dawn_clouds_fog", mist.getMeteoIcon());
        // Fog at dawn gives OVERCAST, rain at night gives NIGHT, and CLOUDSANDFOG sets Fog to 3.
        Assert.Equal("OVERCAST", mist.getWeatherSetString());
        Assert.Equal(3f, mist.Fog);
        Assert.Equal("DAY", new ChallengerWeatherCondition(Hours.DAY).getWeatherSetString());
    }

    /// <summary>
    /// Builds a weather object and a LightsGroup with its own Light and one child bulb, then runs
    /// one frame so the group applies its starting state.
    /// </summary>
    static (RW_WeatherSet, GameObject) LightsScene(bool inverted)
    {
        var weather = new GameObject("weather").AddComponent<RW_WeatherSet>();
        var group = Inactive("lamps", typeof(LightsGroup), typeof(Light));
        group.GetComponent<LightsGroup>().inverted = inverted;
        new GameObject("bulb").transform.parent = group.transform;
        group.SetActive(true);
        Engine.Frame();
        return (weather, group);
    }

    /// <summary>
    /// A group counts as lit only when both its Light is enabled and its bulb is active.
    /// </summary>
    static bool Lit(GameObject group) => group.GetComponent<Light>().enabled && group.transform.GetChild(0).gameObject.activeSelf;

    [Fact]
    public void LightsGroupFollowsNightQualityAndSwitch()
    {
        // Lights quality 2 lets the group light up at night within 0.6 s. Setting isOn false turns
        // it off at once, and quality 1 keeps it dark even at night. The static value is set back
        // to 2 at the end.
        QualitySet.Lights = 2;
        var (weather, group) = LightsScene(false);
        Assert.False(Lit(group));
        weather.isNight = true;
        Engine.Run(0.6f);
        Assert.True(Lit(group));
        group.GetComponent<LightsGroup>().isOn = false;
        Assert.False(Lit(group));
        group.GetComponent<LightsGroup>().isOn = true;
        QualitySet.Lights = 1;
        Engine.Run(0.6f);
        Assert.False(Lit(group));
        QualitySet.Lights = 2;
    }

    [Fact]
    public void InvertedLightsGroupIsLitByDayWhateverItsSwitch()
    {
        var (weather, group) = LightsScene(true);
        // Inverted reverses the rule: the group is lit by day even with isOn false and dark at
        // night.
        group.GetComponent<LightsGroup>().isOn = false;
        Assert.True(Lit(group));
        weather.isNight = true;
        Engine.Run(0.6f);
        Assert.False(Lit(group));
    }

    [Fact]
    public void AereoLightFollowsItsReferenceEveryTick()
    {
        var sun = new GameObject("sun").AddComponent<Light>();
        var lamp = Inactive("lamp", typeof(Light), typeof(AereoLight));
        lamp.GetComponent<AereoLight>().referenceLight = sun;
        lamp.SetActive(true);
        sun.intensity = 0.3f;
        sun.color = new Color(1, 0.5f, 0);
        // Values set on the reference after activation are copied within 0.6 s.
        Engine.Run(0.6f);
        Assert.Equal(0.3f, lamp.GetComponent<Light>().intensity);
        Assert.Equal(0.5f, lamp.GetComponent<Light>().color.g);
    }

    [Fact]
    public void QualitySetDestroyAppliesItsModeUnderTheLevel()
    {
        var low = new Material();
        // With GlobalLevel 1 below a threshold of 2, each mode takes effect by the next frame:
        // ActiveFalse deactivates, MeshRender disables the renderer, Destroy removes the object
        // and Material swaps in low. The object with threshold 1 stays active, because 1 is not
        // under 1. GlobalLevel is set back to 2 afterwards.
        QualitySet.GlobalLevel = 1;
        GameObject Make(QualitySetDestroy.QualitySetDisableMode mode, int under = 2)
        {
            var go = Inactive(mode.ToString(), typeof(MeshRenderer), typeof(QualitySetDestroy));
            go.GetComponent<QualitySetDestroy>().disableMode = mode;
            go.GetComponent<QualitySetDestroy>().lowerMaterial = low;
            go.GetComponent<QualitySetDestroy>().DestroyIfQualityGlobalLevelUnder = under;
            go.SetActive(true);
            return go;
        }
        var off = Make(QualitySetDestroy.QualitySetDisableMode.ActiveFalse);
        var hidden = Make(QualitySetDestroy.QualitySetDisableMode.MeshRender);
        var gone = Make(QualitySetDestroy.QualitySetDisableMode.Destroy);
        var plain = Make(QualitySetDestroy.QualitySetDisableMode.Material);
        var kept = Make(QualitySetDestroy.QualitySetDisableMode.ActiveFalse, 1);
        Engine.Frame();
        QualitySet.GlobalLevel = 2;
        Assert.False(off.activeSelf);
        Assert.False(hidden.GetComponent<Renderer>().enabled);
        Assert.True(gone == null);
        Assert.Same(low, plain.GetComponent<Renderer>().material);
        Assert.True(kept.activeSelf);
    }

    [Fact]
    public void ButtonColliderTakesTheSpritesWidthFromItsLeftEdge()
    {
        var button = Inactive("button", typeof(UISprite), typeof(BoxCollider), typeof(ButtonResize));
        button.GetComponent<UISprite>().width = 200;
        button.GetComponent<BoxCollider>().size = new Vector3(10, 40, 1);
        button.GetComponent<ButtonResize>()._uiSprite = button.GetComponent<UISprite>();
        button.GetComponent<ButtonResize>()._bCollider = button.GetComponent<BoxCollider>();
        button.SetActive(true);
        Engine.Frame();
        // The collider takes the sprite's width of 200 and keeps its height and depth. A centre x
        // of 100, half the width, makes the box start at the sprite's left edge.
        Assert.Equal(new Vector3(200, 40, 1), button.GetComponent<BoxCollider>().size);
        Assert.Equal(100f, button.GetComponent<BoxCollider>().center.x);
    }

    [Fact]
    public void JoyMappingShowsLastValueThenTheLiveAxis()
    {
        Input.SetAxis("Throttle", 0.5f);
        var map = new JoyMapping { AxisName = "Throttle", MapType = JoyMapping.JoyMappingType.Throttle, target = new GameObject("stick"), lastValue = 0.25f };
        // ToString gives the prefix, the axis, lastValue in brackets, the map type and the target,
        // then the live Input value of 0.5.
        Assert.Equal("[KeyMapping] Throttle (0.25) Throttle stick (UnityEngine.GameObject) 0.5", map.ToString());
    }

    [Fact]
    public void ControlMapperGetsTheCurrentLanguagesAsset()
    {
        var panel = Inactive("controls", typeof(ControlMapper), typeof(RewiredControlPanelLanguageSetterScript));
        // controlMapper is a non-public field, so it is set by reflection before activation.
        typeof(RewiredControlPanelLanguageSetterScript).GetField("controlMapper", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(panel.GetComponent<RewiredControlPanelLanguageSetterScript>(), panel.GetComponent<ControlMapper>());
        panel.SetActive(true);
        Assert.Equal("RewiredEN", panel.GetComponent<ControlMapper>().language.name);
    }

    [Fact]
    public void RemindersAreScheduledOnPauseAndQuitAndClearedOnFocus()
    {
        Scenes.Register();
        Engine.RegisterScene("next", () => { });
        Engine.LoadScene("menu");
        Engine.LoadScene("menu");
        Engine.LoadScene("next");
        // After menu loads twice and then another scene, one LocalNotificationsScript exists, so
        // it outlives scene loads without duplicating.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<LocalNotificationsScript>());
        Engine.Broadcast("OnApplicationPause", true);
        Engine.Broadcast("OnApplicationPause", true);
        // Two pauses still leave three reminders at 2, 7 and 15 days, so a pause replaces the
        // pending set rather than adding to it.
        Assert.Equal(new[] { 2.0, 7.0, 15.0 }, NotificationManager.Pending.Select(p => p.delay.TotalDays));
        Assert.Equal("Your aircraft is waiting", NotificationManager.Pending[0].title);
        // Focus clears every reminder, and quit schedules the three again.
        Engine.Broadcast("OnApplicationFocus", true);
        Assert.Empty(NotificationManager.Pending);
        Engine.Broadcast("OnApplicationQuit");
        Assert.Equal(3, NotificationManager.Pending.Count);
    }
}
