// The samples scene ("Samples") as its scene file would load it: the "click me" Button with a listener (added
// by the host, as another script would add it) and one object per sprite-packer sample component.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Example.Kit;

namespace Example
{
	public static class SamplesScene
	{
		public static readonly Type[] SpritePackerSamples = {
			typeof(TPAnimationEx), typeof(TPMeshAnimationEx), typeof(TPMeshSpriteAnimationEx), typeof(TPMeshTextureEx),
			typeof(TPMeshTextureNoHelperEx), typeof(TPSkinnedMeshTextureEx), typeof(TPSpriteAnimationEx), typeof(TPSpriteEx),
			typeof(TPSpriteTextureEx), typeof(TPStaticSpriteEx),
		};

		public static void Build()
		{
			EngineHost.BeginLoad();
			// The button sits at the screen centre (150 x 50); a click there dispatches "click" with "hello".
			Add<Button>(Obj("ClickMe")).addEventListener("click", data => Debug.Log("click: " + data));
			foreach (Type type in SpritePackerSamples)
				Obj(type.Name).AddComponent(type);
			EngineHost.EndLoad();
		}

		/// <summary>
		/// What "show" adds for this scene: the button's rect and each sample object with the components it carries.
		/// </summary>
		public static IEnumerable<string> Status()
		{
			foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
				yield return button.name + ": OnGUI button \"click me\" at x " + (Screen.width - button.w) / 2 + ".." + (Screen.width + button.w) / 2
					+ ", y " + (Screen.height - button.h) / 2 + ".." + (Screen.height + button.h) / 2;
			foreach (Type type in SpritePackerSamples) {
				GameObject go = GameObject.Find(type.Name);
				yield return go.name + ": " + string.Join(", ", go.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name));
			}
		}
	}
}
