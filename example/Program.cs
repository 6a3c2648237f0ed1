// The host's part: plays the game as Unity's player would. It makes the scene named on the command line
// (default Startup) the entry scene, runs frames, and reads typed commands:
//   wait N          run N frames
//   tap PATH        tap the object at that path of names (a button's onClick, or its pointer-click handlers)
//   type PATH TEXT  type TEXT into the InputField at that path
//   screen          print the active objects as an indented tree
//   next SCENE [FIELD=VALUE ...]  go to SCENE through SceneChanger.Next, as a button of the game does, with the
//                   scene's Arguments (its nested class) holding those values, e.g. next UnisonEvent EventId=3;
//                   a field written Scene.FIELD fills that scene's Arguments instead, for a scene that takes the
//                   arguments of the one opening it: next Stadium CountryMap.WorldID=6600
//   quit
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;

System.Reflection.Assembly.Load("Otogi"); // the game assembly, as Unity loads it
Player.Bind();
SceneManager.LoadScene(args.Length > 0 ? args[0] : "Startup");
Player.RunFrame();

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    switch (words[0])
    {
        case "wait":
            var frames = words.Length > 1 ? int.Parse(words[1]) : 1;
            for (var i = 0; i < frames; i++)
            {
                Player.RunFrame();
                Thread.Sleep(1); // lets network answers arrive between frames
            }
            break;
        case "tap" when words.Length > 1:
            var target = Find(string.Join(' ', words.Skip(1)));
            if (target == null) Console.WriteLine($"no active object at {words[1]}");
            else Pointer.Tap(target);
            Player.RunFrame();
            break;
        case "type" when words.Length > 2:
            var field = Find(words[1])?.GetComponents<InputField>().FirstOrDefault();
            if (field == null) Console.WriteLine($"no InputField at {words[1]}");
            else field.text = words[2];
            Player.RunFrame();
            break;
        case "screen":
            var tree = new StringBuilder();
            foreach (var root in World.Roots) Print(root, 0, tree);
            Console.Write(tree);
            break;
        case "next" when words.Length > 1:
            Next(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray());
            Player.RunFrame();
            break;
        case "quit":
            return;
        default:
            Console.WriteLine("commands: wait N, tap PATH, type PATH TEXT, next SCENE [FIELD=VALUE ...], screen, quit");
            break;
    }
}

// SceneChanger.Instance.Next(scene, arguments) through reflection: the host doesn't compile against the game.
static void Next(string[] words)
{
    var game = System.Reflection.Assembly.Load("Otogi");
    var owner = words.Skip(1).Select(w => w.Split('=')[0].Split('.')).FirstOrDefault(n => n.Length > 1)?[0] ?? words[0];
    var sceneType = game.GetTypes().FirstOrDefault(t => t.Name == owner + "Scene" && typeof(MonoBehaviour).IsAssignableFrom(t))
        ?? game.GetTypes().FirstOrDefault(t => t.Name == owner && typeof(MonoBehaviour).IsAssignableFrom(t));
    var argumentsType = sceneType?.GetNestedType("Arguments");
    object context = null;
    if (argumentsType != null && words.Length > 1)
    {
        context = Activator.CreateInstance(argumentsType);
        foreach (var pair in words.Skip(1).Select(w => w.Split('=', 2)))
        {
            var member = pair[0].Split('.')[^1];
            var field = argumentsType.GetField(member);
            var property = argumentsType.GetProperty(member);
            var type = field?.FieldType ?? property?.PropertyType;
            if (type == null) { Console.WriteLine($"{argumentsType.FullName} has no {member}"); continue; }
            var value = type.IsEnum ? Enum.Parse(type, pair[1]) : Convert.ChangeType(pair[1], Nullable.GetUnderlyingType(type) ?? type);
            if (field != null) field.SetValue(context, value); else property.SetValue(context, value);
        }
    }
    var changer = game.GetType("Otogi.SceneChanger");
    var instance = changer.GetProperty("Instance").GetValue(null);
    changer.GetMethod("Next").Invoke(instance, new[] { words[0], context, null, true });
}

// The active object at a path of names from a root, e.g. Title/Canvas/StartButton.
static GameObject Find(string path)
{
    var names = path.Split('/');
    var found = World.Roots.FirstOrDefault(r => r.activeInHierarchy && r.name == names[0]);
    foreach (var name in names.Skip(1))
    {
        if (found == null) return null;
        found = Enumerable.Range(0, found.transform.childCount).Select(i => found.transform.GetChild(i).gameObject)
            .FirstOrDefault(c => c.activeInHierarchy && c.name == name);
    }
    return found;
}

static void Print(GameObject go, int depth, StringBuilder into)
{
    if (!go.activeInHierarchy) return;
    into.Append(' ', depth * 2).Append(go.name);
    var text = go.GetComponents<Text>().FirstOrDefault(); // GetComponents adds nothing to a blank object
    if (text != null) into.Append($" \"{text.text}\"");
    var image = go.GetComponents<Image>().FirstOrDefault();
    if (image != null && image.sprite != null) into.Append($" [{image.sprite.name}]");
    var toggle = go.GetComponents<Toggle>().FirstOrDefault();
    if (toggle != null) into.Append(toggle.isOn ? " (on)" : " (off)");
    into.AppendLine();
    for (var i = 0; i < go.transform.childCount; i++) Print(go.transform.GetChild(i).gameObject, depth + 1, into);
}
