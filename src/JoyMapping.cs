/*
 * Serializable settings binding one input axis to a target object and a conversion type, plus
 * hidden runtime state (lastValue, started) kept between reads; ToString reports these together
 * with the live axis reading.
 */
using UnityEngine;

[System.Serializable]
public class JoyMapping
{
    public string AxisName;         // имя оси
    public bool IsKeyboard;
    [HideInInspector]
    public UISlider SceneSlider;
    [HideInInspector]
    public SingleControlManager singleControlManager;
    public UISlider[] SceneSliders;
    public JoyMappingType MapType;  // тип конвертирования
    public GameObject target;       // что контроллить

    public float secondZonePosition = 0.3f; // где "излом", для multithrut

    [HideInInspector]
    public float lastValue;
    [HideInInspector]
    public bool started = false;

    public override string ToString()
    {
        // Placeholder 4 puts lastValue right after the axis name, ahead of the live Input.GetAxis
        // reading.
        return string.Format("[KeyMapping] {0} ({4}) {1} {2} {3}", AxisName, MapType, target, Input.GetAxis(AxisName), lastValue);
    }

    public enum JoyMappingType
    {
        Brake,
        Throttle,
        MultiThrootle,
        Flap,
        Rudder
    }
}
