/*
 * Builds a runtime tuning panel for another component. Start reads the public fields of bheaviour
 * through reflection and clones mainSlider for each int, float or bool field. Each clone's
 * listener writes the slider value back into that field. The type and name of each field come from
 * splitting FieldInfo.ToString() at the space, as in "System.Int32 integer". Fields of other types
 * get no slider, and the template slider is hidden afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

using static AceHelper;
using System.Collections.Generic;
using System.Reflection;

public class ReflectionSetiings : Ace
{
    public Text debugText;
    public MonoBehaviour bheaviour;
    public Slider mainSlider;
    Dictionary<string, Text> FieldAndText = new Dictionary<string, Text>();

    void Start()
    {
        // Because GetFields() is called without binding flags, it returns only public fields.
        foreach (var item in bheaviour.GetType().GetFields())
        {
            CreateSliders(item.ToString().Split(' ')[0], item.ToString().Split(' ')[1], item.GetValue(bheaviour).ToString());

            // This call goes to the class's own empty Debug method, not to UnityEngine.Debug.
            Debug(item.ToString().Split(' ')[0]);

        }
        mainSlider.gameObject.SetActive(false);




    }
    void CreateSliders(string typeName, string fieldName, string val)
    {
        switch (typeName)
        {
            case "System.Int32":
                {

                    Slider newSlider = Instantiate(mainSlider);
                    // Each clone goes under the template's parent, so all sliders share one
                    // container.
                    newSlider.transform.SetParent(mainSlider.transform.parent);
                    newSlider.transform.GetChild(0).GetComponent<Text>().text = fieldName + ":" + val;
                    // The range is four times the current magnitude on each side, so integer = 3
                    // gives -12 to 12. A value of 0 gives a range from 0 to 0.
                    newSlider.minValue = Mathf.Abs(int.Parse(val)) * -4;
                    newSlider.maxValue = Mathf.Abs(int.Parse(val)) * 4;
                    newSlider.onValueChanged.AddListener((val2) =>
                    {
                        newSlider.transform.GetChild(0).GetComponent<Text>().text = fieldName + ":" + Mathf.RoundToInt(val2);
                        // The value is rounded so that the boxed value is an int, matching the
                        // field's type for SetValue.
                        UpdateFieldsValues(fieldName, Mathf.RoundToInt(val2));

                    });
                    break;
                }
            case "System.Single":
                {

                    Slider newSlider = Instantiate(mainSlider);
                    newSlider.transform.SetParent(mainSlider.transform.parent);
                    newSlider.transform.GetChild(0).GetComponent<Text>().text = fieldName + "::" + val + "f";
                    // For example, float2 = 0.5 gives a range of -2 to 2.
                    newSlider.minValue = -Mathf.Abs(float.Parse(val)) * 4;
                    newSlider.maxValue = Mathf.Abs(float.Parse(val)) * 4;
                    newSlider.onValueChanged.AddListener((val2) =>
                    {
                        newSlider.transform.GetChild(0).GetComponent<Text>().text = fieldName + ":" + val2;
                        UpdateFieldsValues(fieldName, val2);
                    });
                    break;
                }
            case "System.Boolean":
                {
                    Slider newSlider = Instantiate(mainSlider);
                    newSlider.transform.SetParent(mainSlider.transform.parent);
                    newSlider.transform.GetChild(0).GetComponent<Text>().text = fieldName + "::" + val;
                    // Booleans are shown as a 0 to 1 slider, and UpdateFieldsValues treats values
                    // above 0.5 as true.
                    newSlider.minValue = 0f;
                    newSlider.maxValue = 1f;
                    newSlider.onValueChanged.AddListener((val2) =>
                    {
                        newSlider.transform.GetChild(0).GetComponent<Text>().text = fieldName + ":" + val2;
                        UpdateFieldsValues(fieldName, val2, true);
                    });
                    break;
                }
            default:
                break;
        }
    }
    /// <summary>
    /// The field is looked up by name on every change. SetValue needs a boxed value of the field's
    /// own type, which is why callers pass an int, a float or a converted bool.
    /// </summary>
    void UpdateFieldsValues(string fieldName, object val, bool isBoolean = false)
    {
        if (isBoolean)
        {
            bool boolean = false;
            // The slider's float comes in as an object, so it is parsed back from its string form
            // before the 0.5 threshold is applied.
            if (float.Parse(val.ToString()) > .5f)
                boolean = true;
            bheaviour.GetType().GetField(fieldName).SetValue(bheaviour, boolean);
        }
        else
            bheaviour.GetType().GetField(fieldName).SetValue(bheaviour, val);
    }
    void Debug(string str)
    {
    }
    void Debug(object Object)
    {
        Debug(Object.ToString());
    }
    int i = 16;

}
