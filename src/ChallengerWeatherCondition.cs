/*
 * Describes one set of weather conditions: time of day, wind, a weather state, and the cloud, fog,
 * rain and snow values derived from that state. Conditions come from a weighted random roll, from
 * saved player preferences, or from explicit arguments. Every path ends in init, which maps the
 * state onto the numeric fields. The finished object is then read back as a localized description,
 * an icon name and a set name that depends on clouds and hours.
 */
using System;
using UnityEngine;

public class ChallengerWeatherCondition
{
	public ChallengerWeatherCondition.WeatherHours hours;

	public float Wind;

	public float WindDirection;

	public float Clouds;

	/// <summary>
	/// Starts at 0.7; nothing in this class changes it.
	/// </summary>
	public float CloudsHeight = 0.7f;

	public float Fog;

	public bool Storm;

	public bool Rain;

	public bool Snow;

	/// <summary>
	/// Stays 0 unless the random constructor picks 1 or 2 on some rain rolls; GetFromSettings
	/// always passes 0.
	/// </summary>
	public int weatherTemplate;

	public ChallengerWeatherCondition.WeatherState weatherState;

	public ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours _hours, float _wind = 0, float _windDirection = 0, ChallengerWeatherCondition.WeatherState ws = ChallengerWeatherCondition.WeatherState.NORMAL, int _weatherTemplate = 0)
	{
		this.init(_hours, _wind, _windDirection, ws, _weatherTemplate);
	}

	public ChallengerWeatherCondition()
	{
		ChallengerWeatherCondition.WeatherHours hours;
		float windDirection = 0f;
		float wind = 0f;
		ChallengerWeatherCondition.WeatherState ws = ChallengerWeatherCondition.WeatherState.NORMAL;
		int weatherTemplate = 0;
		// Two independent rolls: Range(0,100) returns 0–99, so NIGHT takes 91–99 (9%), then a
		// fresh roll above 70 (29%) gives DAY, otherwise DAWN.
		if (UnityEngine.Random.Range(0, 100) > 90)
		{
			hours = ChallengerWeatherCondition.WeatherHours.NIGHT;
		}
		else if (UnityEngine.Random.Range(0, 100) > 70)
		{
			hours = ChallengerWeatherCondition.WeatherHours.DAY;
		}
		else
		{
			hours = ChallengerWeatherCondition.WeatherHours.DAWN;
		}
		wind = 0f;
		// Each later wind roll overrides any earlier hit, so the rarest band wins when several
		// succeed. Integer Range excludes its max, giving 5–9, 10–14 or 15–24. Wind direction
		// stays 0.
		if (UnityEngine.Random.Range(0, 500) > 400)
		{
			wind = UnityEngine.Random.Range(5, 10);
		}
		if (UnityEngine.Random.Range(0, 1000) > 900)
		{
			wind = UnityEngine.Random.Range(10, 15);
		}
		if (UnityEngine.Random.Range(0, 4000) > 3900)
		{
			wind = UnityEngine.Random.Range(15, 25);
		}
		weatherTemplate = 0;
		ws = ChallengerWeatherCondition.WeatherState.NORMAL;
		// Five independent rolls, each overwriting ws, so later checks take precedence: CLOUDS,
		// checked last, wins 40% of the time whatever the earlier rolls gave.
		if (UnityEngine.Random.Range(0, 1000) < 100)
		{
			ws = ChallengerWeatherCondition.WeatherState.SNOW;
		}
		if (UnityEngine.Random.Range(0, 1000) < 100)
		{
			ws = ChallengerWeatherCondition.WeatherState.FOG;
		}
		if (UnityEngine.Random.Range(0, 1000) < 100)
		{
			ws = ChallengerWeatherCondition.WeatherState.CLOUDSANDFOG;
		}
		if (UnityEngine.Random.Range(0, 1000) < 250)
		{
			ws = ChallengerWeatherCondition.WeatherState.RAIN;
		}
		if (UnityEngine.Random.Range(0, 1000) < 400)
		{
			ws = ChallengerWeatherCondition.WeatherState.CLOUDS;
		}
		if (ws == ChallengerWeatherCondition.WeatherState.RAIN && UnityEngine.Random.Range(0, 1000) > 900)
		{
			// Range(0,2) yields 0 or 1, so the template is 1 or 2.
			weatherTemplate = UnityEngine.Random.Range(0, 2) + 1;
		}
		this.init(hours, wind, windDirection, ws, weatherTemplate);
	}

	/// <summary>
	/// Copies the arguments, then sets Rain, Snow, Clouds and Fog from the state. NORMAL sets none
	/// of them, leaving them at 0 on a new object. CLOUDSANDFOG matches both of the last two blocks
	/// and ends with Fog 3 and Clouds 0.8.
	/// </summary>
	private void init(ChallengerWeatherCondition.WeatherHours _hours, float _wind = 0, float _windDirection = 0, ChallengerWeatherCondition.WeatherState ws = ChallengerWeatherCondition.WeatherState.NORMAL, int _weatherTemplate = 0)
	{
		this.hours = _hours;
		this.WindDirection = _windDirection;
		this.Wind = _wind;
		this.weatherTemplate = _weatherTemplate;
		this.weatherState = ws;
		if (ws == ChallengerWeatherCondition.WeatherState.LIGHTCLOUDS)
		{
			this.Rain = false;
			this.Clouds = 0.4f;
			this.Fog = 0.2f;
		}
		if (ws == ChallengerWeatherCondition.WeatherState.RAIN)
		{
			this.Rain = true;
			this.Clouds = 1f;
		}
		if (ws == ChallengerWeatherCondition.WeatherState.SNOW)
		{
			this.Snow = true;
			this.Fog = 1f;
			this.Clouds = 1f;
		}
		if (ws == ChallengerWeatherCondition.WeatherState.FOG || ws == ChallengerWeatherCondition.WeatherState.CLOUDSANDFOG)
		{
			this.Fog = 3f;
			this.Clouds = 0.8f;
		}
		if (ws == ChallengerWeatherCondition.WeatherState.CLOUDS || ws == ChallengerWeatherCondition.WeatherState.CLOUDSANDFOG)
		{
			this.Clouds = 0.8f;
		}
	}

	public string getMeteoDescription()
	{
		// Builds two localization keys from enum names, so DAY with RAIN looks up meteo_DAY and
		// meteo_RAIN and puts the results on separate lines.
		return Localization.Get("meteo_" + this.hours.ToString()) + "\n" + Localization.Get("meteo_" + this.weatherState.ToString());
	}

	public string getMeteoIcon()
	{
		// Hour prefix plus a state suffix. NORMAL adds nothing, so NIGHT with RAIN gives
		// night_rain and DAWN with NORMAL gives dawn. LIGHTCLOUDS shares the CLOUDS suffix.
		string str = "dawn";
		if (this.hours == ChallengerWeatherCondition.WeatherHours.DAY)
		{
			str = "day";
		}
		if (this.hours == ChallengerWeatherCondition.WeatherHours.NIGHT)
		{
			str = "night";
		}
		switch (this.weatherState)
		{
		case ChallengerWeatherCondition.WeatherState.CLOUDS:
		case ChallengerWeatherCondition.WeatherState.LIGHTCLOUDS:
			str += "_clouds";
			break;
		case ChallengerWeatherCondition.WeatherState.CLOUDSANDFOG:
			str += "_clouds_fog";
			break;
		case ChallengerWeatherCondition.WeatherState.FOG:
			str += "_fog";
			break;
		case ChallengerWeatherCondition.WeatherState.RAIN:
			str += "_rain";
			break;
		case ChallengerWeatherCondition.WeatherState.SNOW:
			str += "_snow";
			break;
		}
		return str;
	}

	public string getWeatherSetString()
	{
		// Clouds above 0.7 turn dawn or day into OVERCAST. After init that holds for RAIN, SNOW,
		// FOG, CLOUDS and CLOUDSANDFOG (Clouds 0.8 or 1), while NORMAL and LIGHTCLOUDS keep DAWN
		// or DAY. Night ignores clouds.
		string result = "DAY";
		if (this.hours == ChallengerWeatherCondition.WeatherHours.DAWN)
		{
			if (this.Clouds > 0.7f)
			{
				result = "OVERCAST";
			}
			else
			{
				result = "DAWN";
			}
		}
		if (this.hours == ChallengerWeatherCondition.WeatherHours.DAY)
		{
			if (this.Clouds > 0.7f)
			{
				result = "OVERCAST";
			}
			else
			{
				result = "DAY";
			}
		}
		if (this.hours == ChallengerWeatherCondition.WeatherHours.NIGHT)
		{
			result = "NIGHT";
		}
		return result;
	}

	public static ChallengerWeatherCondition GetFromSettings()
	{
		ChallengerWeatherCondition.WeatherHours hours;
		// The stored value is scaled by 20 and truncated, so the default 0.2 gives 4 and 0.33
		// gives 6.
		float wind = (int)(PlayerPrefs.GetFloat("weatherwind", 0.2f) * 20f);
		float windDirection = UnityEngine.Random.Range(0f, 360f);
		float clouds = PlayerPrefs.GetFloat("weatherclouds", 0.3f);
		float fog = PlayerPrefs.GetFloat("weatherfog", 0.1f) * 3f;
		bool rain;
		// Both branches set rain, so any clouds value of 0.7 or more means rain.
		if (clouds >= 0.8f)
		{
			rain = true;
		}
		else if (clouds >= 0.7f && clouds < 0.8f)
		{
			rain = true;
		}
		else
		{
			rain = false;
		}
		// Any other string, including the default when the key is missing, yields DAY.
		if (PlayerPrefs.GetString("weathertime", "day") == "dawn")
		{
			hours = ChallengerWeatherCondition.WeatherHours.DAWN;
		}
		else if (PlayerPrefs.GetString("weathertime", "day") == "night")
		{
			hours = ChallengerWeatherCondition.WeatherHours.NIGHT;
		}
		else
		{
			hours = ChallengerWeatherCondition.WeatherHours.DAY;
		}
		// Priority runs rain, then fog with clouds, then fog, then clouds. Fog here is the stored
		// value times 3, so 1.5 means a stored 0.5. These values only pick the state, and the
		// constructor's init sets Clouds and Fog from it. For example, clouds 0.6 with stored fog
		// 0.6 gives CLOUDSANDFOG, Fog 3 and Clouds 0.8.
		ChallengerWeatherCondition.WeatherState ws = ChallengerWeatherCondition.WeatherState.NORMAL;
		if (rain)
		{
			ws = ChallengerWeatherCondition.WeatherState.RAIN;
		}
		else if (fog >= 1.5f && clouds > 0.5f)
		{
			ws = ChallengerWeatherCondition.WeatherState.CLOUDSANDFOG;
		}
		else if (fog >= 1.5f)
		{
			ws = ChallengerWeatherCondition.WeatherState.FOG;
		}
		else if (clouds > 0.5f)
		{
			ws = ChallengerWeatherCondition.WeatherState.CLOUDS;
		}
		return new ChallengerWeatherCondition(hours, wind, windDirection, ws, 0);
	}

	public enum WeatherHours
	{
		DAWN,
		DAY,
		NIGHT
	}

	public enum WeatherState
	{
		NORMAL,
		RAIN,
		SNOW,
		FOG,
		CLOUDS,
		CLOUDSANDFOG,
		LIGHTCLOUDS
	}
}
