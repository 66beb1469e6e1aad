/*
 * Builds the game's two scenes as the Unity editor would hold them: every script of src/ on an
 * object named after what it is, and every public field wired.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scene builders run inside SceneManager.LoadScene after the old objects have been removed and
/// before every root is woken. As a result, scripts added here get Awake only once the whole scene
/// exists.
/// </summary>
public static class Scenes
{
    // Starts at the loading scene, which loads the main scene.
    public static void Start()
    {
        // Position in this list is the build index: 0 builds the loading scene and 1 builds the
        // main scene.
        SceneManager.scenes = new List<System.Action> { LoadingScene, MainScene };
        SceneManager.LoadScene(0);
    }

    public static IEnumerable<GameObject> Objects()
    {
        // Only the root list is copied, so a root added or removed while a caller walks the result
        // doesn't break the walk. Inactive objects are included, unlike GetComponentsInChildren.
        return Engine.roots.ToList().SelectMany(r => r.Descendants());
    }

    public static GameObject Find(string name)
    {
        // The first match in root order wins. Children of Instantiate copies keep their original
        // names, so a name can match more than one object.
        return Objects().FirstOrDefault(g => g.name == name);
    }

    static void LoadingScene()
    {
        GameObject loading = Obj("Loading");
        Wire(loading.AddComponent<Loading>(), loading);
    }

    static void MainScene()
    {
        // Prefabs: never active here, so only their copies run.
        GameObject prefabs = Obj("Prefabs", null, false);

        MainScript main = Obj("Game").AddComponent<MainScript>();
        main.gameObject.AddComponent<ItemAlgorithmScript>();
        main.gameObject.AddComponent<AbilityAnimations>();
        main.MainMenu = Obj("MainMenu");
        main.EndGameScreen = Obj("EndGameScreen", null, false);
        main.LeaderboardScreen = Obj("LeaderboardScreen", null, false);
        // The explosion lives under the inactive Prefabs object and never runs itself. The copies
        // CutTree makes under an active parent are woken, and each carries its own clone of the
        // ParticleSystem.
        main.snowExplosion = Obj("SnowExplosion", prefabs);
        main.snowExplosion.AddComponent<ParticleSystem>();
        main.Pengu = Obj("Pengu", null, false);
        // This fills the fields still empty, such as Snowball and the list Trees, under Slope.
        // Trees gets five objects named Trees0 to Trees4.
        Wire(main, Obj("Slope"), 5);

        SoundScript sound = Obj("Sound").AddComponent<SoundScript>();
        sound.MainMusic = Obj("MainMusic", sound.gameObject);
        sound.GameMusic = Obj("GameMusic", sound.gameObject, false);
        Wire(sound, prefabs);

        SpinWheelScript spin = Obj("SpinWheel").AddComponent<SpinWheelScript>();
        spin.thisWindow = Obj("SpinWheelWindow", null, false);
        spin.RewardPopup = Obj("RewardPopup", null, false);
        Wire(spin, spin.thisWindow);
        // OutOfSpins exists only after Wire has made it, so it can be hidden only after that call.
        spin.OutOfSpins.SetActive(false);
        Wire(spin.RewardPopup.AddComponent<SpinWheelItemPopup>(), spin.RewardPopup, 8);

        LootBoxItem presents = Obj("Presents").AddComponent<LootBoxItem>();
        presents.LootBoxWindow = Obj("LootBoxWindow", null, false);
        for (int i = 1; i <= 4; i++)
        {
            // The four effects are set by name before Wire runs, so that Wire doesn't also make
            // them under the window.
            typeof(LootBoxItem).GetField("specialEffect0" + i).SetValue(presents, Obj("specialEffect0" + i, prefabs));
        }
        Wire(presents, presents.LootBoxWindow, 17);

        GameObject itemScreen = Obj("ItemScreen", null, false);
        ItemDescriptionScript details = itemScreen.AddComponent<ItemDescriptionScript>();
        details.Description = Obj("ItemDescription", itemScreen, false);
        Wire(details, details.Description, 14);
        ItemScreenScript items = itemScreen.AddComponent<ItemScreenScript>();
        // The screen reuses the description object set just above, so Wire leaves that field
        // alone.
        items.Description = details.Description;
        Wire(items, itemScreen, 14);

        SkinManager skins = Obj("Skins").AddComponent<SkinManager>();
        skins.window = Obj("SkinsWindow", null, false);
        Wire(skins, skins.window);
        // The skin objects Wire made under the window are moved onto the snowball that Wire(main,
        // ...) made earlier. This loop therefore has to come after both calls.
        foreach (GameObject skin in new[] { skins.Skin_FrostShards, skins.Skin_Mystical, skins.Skin_Love, skins.Skin_IceComet, skins.Skin_Rainbow })
        {
            skin.transform.parent = main.Snowball.transform;
            skin.SetActive(false);
            skin.AddComponent<ParticleSystem>();
        }

        // Without Wire, the public reference fields of these scripts stay null.
        Obj("Facebook").AddComponent<FacebookScript>();
        Obj("ItemBuffs").AddComponent<ItemBuffScript>();

        EndGameScript endGame = Obj("EndGame").AddComponent<EndGameScript>();
        Wire(endGame, main.EndGameScreen);
        endGame.FreeSpin.SetActive(false);

        Obj("ReviewPrompt").AddComponent<ReviewPrompt>().window = Obj("ReviewWindow", null, false);

        InspectScript inspect = Obj("Inspect").AddComponent<InspectScript>();
        inspect.InspectScreen = Obj("InspectScreen", null, false);
        Wire(inspect, inspect.InspectScreen);

        ScoreDisplayScript scores = main.LeaderboardScreen.AddComponent<ScoreDisplayScript>();
        Wire(scores, main.LeaderboardScreen, 10);
        DatabaseScript database = Obj("Database").AddComponent<DatabaseScript>();
        database.displayHighscores = scores;
        Obj("Leaderboard").AddComponent<LeaderboardScript>().dbs = database;

        GameObject trail = Obj("TrailParticle", null, false);
        trail.AddComponent<Image>();
        trail.AddComponent<SnowballTrail>().trailParticle = trail;

        GameObject combo = Obj("ComboPopup", null, false);
        Wire(combo.AddComponent<FadeComboPopup>(), combo);
    }

    /// <summary>
    /// A new object starts out as a root and active. Because SetActive(true) then finds it already
    /// active, Obj never wakes anything; waking waits for LoadScene.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    // Each public object, UI or list field that is still empty gets objects of its own under
    // parent, named after the field; a list gets count of them.
    static void Wire(Component script, GameObject parent, int count = 0)
    {
        // Value-type fields box to a non-null value, and fields already set are not null, so both
        // are skipped. Static fields are not looked at.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
        {
            // For a generic field such as List<Text>, the first type argument, here Text, decides
            // what is made.
            System.Type type = f.FieldType.IsGenericType ? f.FieldType.GetGenericArguments()[0] : f.FieldType;
            // A component field gets a new object that holds just that component next to its
            // Transform.
            object Make(string name) => type == typeof(GameObject) ? Obj(name, parent) : Obj(name, parent).AddComponent(type);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (f.FieldType.IsGenericType)
                {
                    IList list = (IList)System.Activator.CreateInstance(f.FieldType);
                    // With the default count of 0, a list field becomes an empty list.
                    for (int i = 0; i < count; i++)
                    {
                        list.Add(Make(f.Name + i));
                    }
                    f.SetValue(script, list);
                }
                else
                {
                    f.SetValue(script, Make(f.Name));
                }
            }
        }
    }
}
