// The example that does the Unity player's part: it starts the game through the engine stand-in
// (stubs/UnityEngine) with this program's arguments as the game's flags, then runs one command a
// line from standard input. At the end of input the player quits, as a closed window would.
using System;
using System.Globalization;
using UnityEngine;

Host.Start(args);
string line;
while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
{
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (word.Length == 0) continue;
    int Count(int at) => word.Length > at ? int.Parse(word[at]) : 1;
    float At(int at) => float.Parse(word[at], CultureInfo.InvariantCulture);
    switch (word[0])
    {
        case "frames": Host.Frame(Count(1)); break;
        case "press": Host.Press(Enum.Parse<KeyCode>(word[1])); break;
        case "hold": KeyCode key = Enum.Parse<KeyCode>(word[1]); Host.Hold(key); Host.Frame(Count(2)); Host.Release(key); break;
        case "click": if (!Host.Click(line.Trim().Substring(5).Trim())) Console.WriteLine("no such button"); break;
        case "touch": Host.Touch(At(1), At(2), Count(3)); break;
        case "drag": Host.Drag(At(1), At(2), At(3), At(4), Count(5)); break;
        case "screen": foreach (Drawn drawn in Host.Drawn) Console.WriteLine(drawn); break;
        case "scroll": Host.Scroll(At(1)); break;
        case "rightdrag": Host.RightDrag(At(1), Count(2)); break;
        case "scene":
            Transform view = GameObject.Find("Main Camera").transform;
            Console.WriteLine("camera at " + view.position + ", rotation " + view.rotation);
            foreach (GameObject item in Host.Objects)
            {
                Mesh mesh = item.GetComponent<MeshFilter>() ? item.GetComponent<MeshFilter>().sharedMesh : item.GetComponent<SkinnedMeshRenderer>() ? item.GetComponent<SkinnedMeshRenderer>().sharedMesh : null;
                Renderer shown = item.GetComponent<Renderer>();
                if (item.activeInHierarchy && shown && shown.enabled && mesh && mesh.vertexCount > 0) Console.WriteLine(item.name + ": " + mesh.vertexCount + " vertices");
            }
            break;
        case "quit": Host.Quit(); return;
        default: Console.WriteLine("unknown command: " + word[0]); break;
    }
}
Host.Quit();
