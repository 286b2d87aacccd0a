// Stand-in for the NativeShare plug-in (the device's share sheet).
using UnityEngine;

public class NativeShare
{
    string subject, title, text;

    public NativeShare SetSubject(string subject) { this.subject = subject; return this; }

    public NativeShare SetTitle(string title) { this.title = title; return this; }

    public NativeShare SetText(string text) { this.text = text; return this; }

    public void Share() { Debug.Log("Share " + title + " (" + subject + "): " + text); }
}
