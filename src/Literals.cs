/*
 * Holds shared string constants: scene names, tags, object and shader names, a message and an
 * asset path. They are static but not readonly, so code can reassign them.
 */
using UnityEngine;

public class Literals 
{
	public static string SCENE_MENU="Menu";
	public static string SCENE_GAMEPLAY="Gameplay";

	public static string TAG_PLAYER="Player";
	/// <summary>
	/// A clicked collider must carry exactly this tag for UserInput to treat it as a button.
	/// </summary>
	public static string TAG_BUTTON="Button";
	public static string TAG_EVENTLISTNER="EventListner";
	public static string NAME_BUTTON_PARENT="_parentButton";
	public static string NAME_SHADER_DRATEVEX_DIFFUSE="Dratevex/Diffuse";
	public static string NAME_SHADER_DRATEVEX_TRANSPARENT_DIFFUSE="Dratevex/TransparentDiffuse";

	public static string TEXT_INTERNET_PROBLEM="Internet Connectivity Problem!";

	public static string DIR_BUTTONS="Assets/__GameStuff/_Materials/Resources/_Buttons/";

}
