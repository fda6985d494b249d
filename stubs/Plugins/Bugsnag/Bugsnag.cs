// Stand-in for the Bugsnag Unity notifier (Bugsnag): error reports with tabs of extra data. No Bugsnag
// service is reached from this machine: a report goes to the log as a warning, with the tabs added so far.
using System;
using System.Collections.Generic;
using System.Text;

public class Bugsnag
{
	private static readonly Dictionary<string, Dictionary<string, string>> tabs = new Dictionary<string, Dictionary<string, string>>();

	// Kept for every later report, as the notifier's metadata is.
	public static void AddToTab(string tabName, string attributeName, string attributeValue)
	{
		Dictionary<string, string> tab;
		if (!tabs.TryGetValue(tabName, out tab))
		{
			tab = new Dictionary<string, string>();
			tabs.Add(tabName, tab);
		}
		tab[attributeName] = attributeValue;
	}

	// A warning, not an exception, so that a log callback that reports exceptions does not report it again.
	public static void Notify(Exception exception)
	{
		StringBuilder report = new StringBuilder("Bugsnag.Notify: ").Append(exception);
		foreach (KeyValuePair<string, Dictionary<string, string>> tab in tabs)
			foreach (KeyValuePair<string, string> attribute in tab.Value)
				report.Append('\n').Append(tab.Key).Append(" / ").Append(attribute.Key).Append(": ").Append(attribute.Value);
		UnityEngine.Debug.LogWarning(report.ToString());
	}
}
