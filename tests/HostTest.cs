/*
 * Base for the test classes: its constructor gives every test a fresh app in Menu, with the Menu,
 * GamePlay, Level2 build list, and clears the static hooks and flags that Begin leaves alone.
 * Helpers set up a device's screen, build a slider panel for a reflection target, and record relay
 * calls as label and sender.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Host;

// The stand-in's state is static: tests run one at a time, each from a fresh app.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Clicks : Ace
{
	public object sender;
	public int count;

	public override void OnButtonClick(object obj, EventArgs args)
	{
		sender = obj;
		count++;
	}
}

public abstract class HostTest
{
	protected List<string> heard = new List<string>();

	protected HostTest()
	{
		Host.Begin("Menu", "GamePlay", "Level2");
		// Every public static field of AceEvents is reset: bools to false and handlers to null.
		foreach (var field in typeof(AceEvents).GetFields())
			field.SetValue(null, field.FieldType == typeof(bool) ? (object)false : null);
		Ace.isVideoADDAvailable = false;
		// Static flags survive between tests, so each is reset here.
		AceResolutionManager.OnlyOnce = false;
	}

	protected EventHandler Hear(string what) => (s, e) => heard.Add(what + " " + s);

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame(0.25f);
	}

	protected static void Device(int width, int height, ScreenOrientation orientation, int memory)
	{
		Screen.width = width;
		Screen.height = height;
		Screen.orientation = orientation;
		SystemInfo.systemMemorySize = memory;
		Create<AceResolutionManager>();
		Frames(1);
	}

	// The panel holds the template slider, then one clone per field.
	protected static Transform Sliders(ReflectionTargetToParse target)
	{
		var panel = new GameObject("Panel").transform;
		var template = Create<Slider>();
		template.transform.SetParent(panel);
		Create<Text>().transform.SetParent(template.transform);
		Create<ReflectionSetiings>(r => { r.bheaviour = target; r.mainSlider = template; });
		Frames(1);
		return panel;
	}

	protected static Slider Slider(Transform panel, int index) => panel.GetChild(index).GetComponent<Slider>();

	protected static string Label(Slider slider) => slider.transform.GetChild(0).GetComponent<Text>().text;
}
