/*
 * Drives the power bar: a slider, a power count and a refill timer text, all read from the static
 * PhysicalPower state. Start launches PhysicalPower.TimeRunning on this component and sets the
 * initial values. OnGUI refreshes all three displays on every GUI event.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPhsicalPower : MonoBehaviour
{
    public GameObject Slider;
    public Text Time;
    public Text PowerText;

    float SliderValue;
    // Use this for initialization

    void Awake()
    {

    }
    void Start()
    {

        // The refill coroutine runs on this component, so it stops when this object is destroyed
        // or disabled.
        StartCoroutine(PhysicalPower.TimeRunning());

        //初始化体力条
        Slider.GetComponent<Slider>().maxValue = SystemTextData.MaxPower;
        Slider.GetComponent<Slider>().value = PhysicalPower.PowerValue;
        PowerText.text = PhysicalPower.PowerValue.ToString();
        Time.text = PhysicalPower.GetPowerTimeOnStr();

    }
    // Update is called once per frame
    void Update()
    {

    }

  
    void OnGUI()
    {
       
        // Power above the cap only fills the slider to the cap, while the text shows the raw
        // value. With a cap of 5 and power 7, the bar is full and the text reads 7.
        if (PhysicalPower.PowerValue <= SystemTextData.MaxPower)
        {
            Slider.GetComponent<Slider>().value = PhysicalPower.PowerValue;
        }
        else
        {
            Slider.GetComponent<Slider>().value = SystemTextData.MaxPower;
        }

        PowerText.text = PhysicalPower.PowerValue.ToString();
        Time.text = PhysicalPower.GetPowerTimeOnStr();

    }
}
