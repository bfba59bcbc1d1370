// Stand-in for the Everyplay plug-in: prints what it is asked; nothing is recorded or uploaded here.
using System;

public class Everyplay
{
	public static readonly Everyplay SharedInstance = new Everyplay();
	public event Action<int> UploadDidStart, UploadDidComplete;

	public void Show() => Console.WriteLine("Everyplay: page shown");
	public void PlayLastRecording() => Console.WriteLine("Everyplay: last recording played");
}
