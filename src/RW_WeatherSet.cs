using System.Collections.Generic;

/// <summary>
/// The scene's weather: every lights group registers here and follows isNight.
/// </summary>
public class RW_WeatherSet : UpdateEveryBase {

	public static RW_WeatherSet instance;

	public bool isNight;

	public List<LightsGroup> lightsGroups = new List<LightsGroup>();

	void Awake() { instance = this; }

	protected override void UpdateEvery() {
		base.UpdateEvery();
		foreach (LightsGroup group in lightsGroups) {
			if (group != null) { group.SetNight(isNight); }
		}
	}
}
