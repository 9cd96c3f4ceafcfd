// The typed commands: taps, drags, drops, waiting, keys and a look at the scene. Each runs at least
// one frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Host {
	/// <summary>
	/// Everything after '#' is dropped and the rest is split on spaces, so a blank line does
	/// nothing. A missing argument, a bad number or key, or an address Find does not know is
	/// reported as unreadable and returns without stepping. Any other exception is printed, and the
	/// frame still runs.
	/// </summary>
	public static void Run(string line) {
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try {
			switch (words[0]) {
				case "click": Click(words[1]); break;
				// The areas are comma-separated addresses. The optional fourth word is how many
				// frames the tool stays on them, and it is 0 when left out.
				case "drag": Drag(words[1], words[2].Split(','), words.Length > 3 ? int.Parse(words[3]) : 0); break;
				case "drop": Drop(words[1], words[2]); break;
				case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
				case "key": Engine.PressKey(Enum.Parse<KeyCode>(words[1])); break;
				case "show": Show(words.Skip(1)); break;
				default: throw new FormatException("no command " + words[0]);
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			Console.WriteLine("can't read '" + line + "': " + e.Message);
			return;
		} catch (Exception e) {
			Console.WriteLine("error: " + e);
		}
		// This frame comes on top of any frames the command stepped itself.
		Engine.Step();
	}

	/// <summary>
	/// A destroyed object keeps its entry, so it is still returned, but it then equals null under
	/// Object's equality, which Show checks.
	/// </summary>
	public static GameObject Find(string address) {
		if (!objects.TryGetValue(address, out GameObject go)) throw new ArgumentException("no object " + address);
		return go;
	}

	// The object, where a touch can reach it: active, with its collider on.
	static GameObject Usable(string address) {
		GameObject go = Find(address);
		Collider collider = go.GetComponent<Collider>();
		// An object with no collider counts as reachable whenever it is active in the hierarchy.
		if (go.activeInHierarchy && (collider == null || collider.enabled)) return go;
		Console.WriteLine("refused: " + address + (go.activeInHierarchy ? " has its collider off" : " is not active"));
		return null;
	}

	static void Click(string address) {
		GameObject button = Usable(address);
		if (button == null) return;
		if (taps.TryGetValue(button, out Action tap)) tap();
		else Console.WriteLine("nothing to tap on " + address);
	}

	// Presses the tool, moves it onto each area with its trigger collider (a child's where it has one),
	// stays there for the frames and lets go.
	static void Drag(string toolAddress, string[] areaAddresses, int frames) {
		GameObject tool = Usable(toolAddress);
		if (tool == null) return;
		// The menu is the address's first part, so dragging 'SpaScene/soap' reports ItemDragged
		// and ItemReleased to the SpaScene object.
		GameObject menu = objects[toolAddress.Split('/')[0]];
		GameObject[] areas = areaAddresses.Select(Find).ToArray();
		// The first child with a collider wins, in child order. Without one, the tool's own
		// collider is used.
		Collider trigger = Enumerable.Range(0, tool.transform.childCount).Select(i => tool.transform.GetChild(i).GetComponent<Collider>())
			.FirstOrDefault(c => c != null) ?? tool.GetComponent<Collider>();
		// Press and ItemDragged come before every area's enter, and every exit comes before
		// release, so an area only ever sees a pressed tool.
		tool.SendMessage("OnPress", true);
		menu.SendMessage("ItemDragged", tool);
		foreach (GameObject area in areas) area.SendMessage("OnTriggerEnter", trigger);
		// With 0 frames, no OnTriggerStay is sent, and enter and exit fall in the same frame.
		for (int i = 0; i < frames; i++) {
			Engine.Step();
			foreach (GameObject area in areas) area.SendMessage("OnTriggerStay", trigger);
		}
		foreach (GameObject area in areas) area.SendMessage("OnTriggerExit", trigger);
		tool.SendMessage("OnPress", false);
		menu.SendMessage("ItemReleased", tool);
	}

	// Drags the item to the surface, or to an empty spot for '-', and lets it go there.
	static void Drop(string itemAddress, string surfaceAddress) {
		GameObject item = Find(itemAddress);
		GameObject surface = surfaceAddress == "-" ? null : Find(surfaceAddress);
		item.SendMessage("OnDragDropStart");
		// lastHit is filled before the release message, so the release handler sees this point
		// (the origin for '-') and a normal of (0, 0, -1).
		UICamera.lastHit = new RaycastHit { point = surface == null ? Vector3.zero : surface.transform.position, normal = new Vector3(0, 0, -1) };
		item.transform.position = UICamera.lastHit.point;
		item.SendMessage("OnDragDropRelease", surface);
	}

	static void Wait(float seconds) {
		// Counting from 1 leaves the last frame to Run. With a frame time of 0.02, 'wait 0.1'
		// rounds to 5 frames: 4 here and 1 in Run. A wait under half a frame still gets Run's one
		// frame.
		for (int i = 1; i < Math.Round(seconds / Engine.FrameTime); i++) Engine.Step();
	}

	// The active menus, then each object's activity and its components' public state, or that it was destroyed.
	static void Show(IEnumerable<string> addresses) {
		Console.WriteLine("menus: " + string.Join(" ", menus.Where(m => m.gameObject.activeSelf).Select(m => m.name)));
		foreach (string address in addresses) {
			GameObject go = Find(address);
			if (go == null) {
				Console.WriteLine(address + ": destroyed");
				continue;
			}
			// The transform is added by hand because the stub's GetComponents lists only added
			// components, never the Transform.
			IEnumerable<Component> components = go.GetComponents<Component>().Prepend(go.transform);
			Console.WriteLine(address + ": " + (go.activeInHierarchy ? "active" : "inactive") + string.Concat(components.Select(c => " " + State(c))));
		}
	}

	static string State(Component component) {
		Type type = component.GetType();
		// A property counts only when it is writable or declared on Transform, and never when it
		// is declared on Component or Object, which keeps name and tag out.
		var members = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => (f.Name, f.FieldType, value: f.GetValue(component)))
			.Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => (p.CanWrite || p.DeclaringType == typeof(Transform)) && p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object))
				.Select(p => (p.Name, p.PropertyType, value: p.GetValue(component))));
		// Item2 is the member's type. References to other objects are skipped, while value types,
		// strings and textures are printed.
		var shown = members.Where(m => m.Item2.IsValueType || m.Item2 == typeof(string) || typeof(Texture).IsAssignableFrom(m.Item2));
		return type.Name + "(" + string.Join(", ", shown.Select(m => m.Name + "=" + Text(m.value))) + ")";
	}

	static string Text(object value) {
		if (value == null) return "null";
		// Floats get at most three decimals in invariant culture, so 0.5f prints 0.5 and 1/3f
		// prints 0.333.
		return value is float f ? f.ToString("0.###", CultureInfo.InvariantCulture) : value.ToString();
	}
}
