// Stand-in for the Android plug-in (toasts, dialogs, the rating popup, messages and its helper
// classes), not the plug-in: there is no Android device here, so it prints what the device would
// show, and a dialog stays open until the host answers it.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidDialogResult { YES, NO, RATED, REMIND, DECLINED }

public class AndroidToast
{
	public static void ShowToastNotification(string text, int duration)
	{
		Console.WriteLine("toast: " + text);
	}
}

public class AndroidNative
{
	public static void showMessage(string title, string message)
	{
		Console.WriteLine("message: " + title + ": " + message);
	}
}

public class AndroidDialog
{
	static List<AndroidDialog> ouverts = new List<AndroidDialog>();

	public event Action<AndroidDialogResult> OnComplete;

	public static AndroidDialog Create(string title, string message)
	{
		return Ouvrir(new AndroidDialog(), "dialog: " + title + ": " + message);
	}

	protected static T Ouvrir<T>(T popup, string texte) where T : AndroidDialog
	{
		Console.WriteLine(texte);
		ouverts.Add(popup);
		return popup;
	}

	/// <summary>The host answers the last dialog or popup still open; false when none is.</summary>
	public static bool Answer(AndroidDialogResult result)
	{
		if (ouverts.Count == 0) return false;
		AndroidDialog popup = ouverts[ouverts.Count - 1];
		ouverts.Remove(popup);
		if (popup.OnComplete != null) popup.OnComplete(result);
		return true;
	}
}

public class AndroidRateUsPopUp : AndroidDialog
{
	public static AndroidRateUsPopUp Create(string title, string message, string url)
	{
		return Ouvrir(new AndroidRateUsPopUp(), "rate popup: " + title + ": " + message + " (" + url + ")");
	}
}

/// <summary>The one behaviour of type T in the scene, made on first use.</summary>
public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T instance
	{
		get
		{
			foreach (GameObject go in PlayerLoop.Objets)
			{
				T found = go.GetComponent<T>();
				if (found != null) return found;
			}
			return new GameObject(typeof(T).Name).AddComponent<T>();
		}
	}
}

/// <summary>A label: its text is the TextMesh of its object.</summary>
[RequireComponent(typeof(TextMesh))]
public class SA_Label : MonoBehaviour
{
	public string text
	{
		get { return GetComponent<TextMesh>().text; }
		set { GetComponent<TextMesh>().text = value; }
	}
}

/// <summary>A preview button: a tap calls the named method of its target.</summary>
public class DefaultPreviewButton : MonoBehaviour
{
	public MonoBehaviour target;
	public string method;

	void OnMouseUp()
	{
		target.GetType().GetMethod(method).Invoke(target, null);
	}
}
