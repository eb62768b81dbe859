// The start: plays the host's (Unity's) part. Opens the scene named first, plays each event after
// it, and at the end prints the z angle of each object of the scene that has turned.
//   dotnet run --project example -- Level_1.2 trigger:Star trigger:Star trigger:Star wait:1 GoLevel3
using System;
using UnityEngine;

if (args.Length == 0)
{
    Console.WriteLine("usage: dotnet run --project example -- SCENE EVENT...");
    return 1;
}
Scenes.Start(args[0]);
for (int i = 1; i < args.Length; i++) Scenes.Play(args[i]);
foreach (GameObject go in Scenes.Objects)
{
    if (go.transform.eulerAngles.z != 0) Console.WriteLine(go.name + " z = " + go.transform.eulerAngles.z.ToString("0.##"));
}
return 0;
