/*
 * Builds the game's two scenes in code. Register maps index 0 to the splash builder and index 1 to
 * the game builder; Game.Boot calls it and then loads scene 0. The builders make a hierarchy of
 * named objects through three small helpers and set fields on the components they add. The names
 * are the paths the player's click, touch and show commands use. BuildGame also lays out the world
 * positions of the spawn points and the walls around the play area.
 */
using System.Collections.Generic;
using GameCenter.Splash;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// The two scenes of the build, made in code as the Unity scene files would make them.
    /// World layout: the camera sits at the origin (size 8 at start, 4.5 x 8 units on a 720x1280
    /// screen); fish, shoals and boxes start below the screen and move up, seagulls cross from
    /// the sides, and the four walls enclose all of it just outside the screen.
    /// </summary>
    public static class Scenes
    {
        public static void Register()
        {
            Host.RegisterScene(0, BuildSplash);
            Host.RegisterScene(1, BuildGame);
        }

        static GameObject Go(string name, Transform parent = null, bool ui = false, bool active = true)
        {
            // A UI object gets its RectTransform at creation, since a plain Transform cannot be
            // swapped for one later.
            var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
            // SetParent with false keeps local values, so a fresh object sits at its parent's
            // origin. The active state is set after parenting.
            if (parent != null)
                go.transform.SetParent(parent, false);
            go.SetActive(active);
            return go;
        }

        static GameObject At(string name, Transform parent, float x, float y, float rotZ = 0f)
        {
            var go = Go(name, parent);
            // Set after parenting, so x and y are world coordinates. FishPoint1 lands at (-0.5,
            // -9.5) whatever its parent's position.
            go.transform.position = new Vector3(x, y, 0f);
            go.transform.eulerAngles = new Vector3(0f, 0f, rotZ);
            return go;
        }

        static T Ui<T>(string name, Transform parent, bool active = true) where T : Component
        {
            return Go(name, parent, true, active).AddComponent<T>();
        }

        static void BuildSplash()
        {
            var canvas = Go("Splash Canvas", null, true);
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<CanvasScaler>();
            canvas.AddComponent<GraphicRaycaster>();
            var splashImage = Ui<RawImage>("SplashImage", canvas.transform);
            // A Button makes the splash image clickable by the click command, which only acts on
            // objects with a Button.
            splashImage.gameObject.AddComponent<Button>();
            var buttonImage = Ui<RawImage>("ButtonImage", canvas.transform);
            var skip = Ui<Button>("SkipButton", canvas.transform);
            var countdown = Ui<Text>("Countdown", skip.transform);
            var sponsored = Ui<Text>("Sponsored", canvas.transform);

            // The references are assigned right after AddComponent, before Game.Boot's first
            // Host.Step runs the Start methods.
            var manager = Go("SplashManager").AddComponent<SplashManager>();
            manager.splashImage = splashImage;
            manager.buttonImage = buttonImage;
            manager.countdownText = countdown;
            manager.sponsoredText = sponsored;
        }

        static void BuildGame()
        {
            var cameraGo = Go("Main Camera");
            cameraGo.tag = "MainCamera";
            // At z = -10 the orthographic camera looks toward the objects at z = 0. Size 8 is half
            // the height, so the half width on 720x1280 is 8 * 720 / 1280 = 4.5.
            cameraGo.transform.position = new Vector3(0f, 0f, -10f);
            var camera = cameraGo.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 8f;
            cameraGo.AddComponent<CameraShake>();

            var canvas = Go("Canvas", null, true);
            canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(720f, 1280f);
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<CanvasScaler>();
            canvas.AddComponent<GraphicRaycaster>();
            // Inactive, so it is never drawn. It only holds the loaded font, which GameManager
            // receives below.
            var fontText = Ui<Text>("NormalFontText", canvas.transform, false);
            fontText.font = Resources.Load<Font>("Font/NormalFont");
            BuildGuide(canvas.transform);

            var shipParent = At("ShipParent", null, 0f, 3f);
            Go("ShipLevelUp", shipParent.transform, false, false).AddComponent<SpriteRenderer>();

            var backGround = Go("BackGround");
            // Scaled to 12 x 20 so it covers the 9 x 16 visible area.
            backGround.transform.localScale = new Vector3(12f, 20f, 1f);
            backGround.AddComponent<SpriteRenderer>();
            var twnColor = backGround.AddComponent<TweenColor>();
            twnColor.duration = 0.5f;
            twnColor.enabled = false;

            Go("GameManager").AddComponent<GameManager>().NormalFontText = fontText;

            BuildFishPoints();

            var pool = Go("PoolManager");
            pool.AddComponent<PoolManager>();
            pool.AddComponent<PoolPrefab>();

            var touch = Go("TouchManager");
            // The trigger needs a Rigidbody2D on one side for 2D trigger events. Kinematic keeps
            // physics from moving it. The object starts inactive.
            touch.AddComponent<TouchManager>().colliderScale = new Vector2(3f, 3f);
            touch.AddComponent<TweenPosition>().enabled = false;
            var net = Go("Collider", touch.transform, false, false);
            net.AddComponent<CircleCollider2D>().isTrigger = true;
            net.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            net.AddComponent<TouchFishing>();

            Go("SDKManager").AddComponent<SDKManager>();
        }

        // Children by the names FishPointManager.InitPoint finds. Fish, shoals, the boss and the
        // boxes start below the screen and move up; seagulls fly along their point's up axis
        // (points 1 and 3 from the left, 2 from the right).
        static void BuildFishPoints()
        {
            var t = Go("FishPointManager").transform;
            t.gameObject.AddComponent<FishPointManager>();
            float[] fishX = { -0.5f, -2f, -3.5f, 0.5f };
            for (int i = 0; i < 4; i++)
                At("FishPoint" + (i + 1), t, fishX[i], -9.5f);
            // One point per unit from x = -3.5 (i = 0) to 3.5 (i = 7).
            for (int i = 0; i < 8; i++)
                At("ShoalOfFishPoint" + (i + 1), t, -3.5f + i, -9.5f);
            // A z rotation of -90 turns the up axis to +x, so a gull starts left and flies right.
            // With 90 it starts right and flies left.
            At("SeagullPoint1", t, -5.5f, 5f, -90f);
            At("SeagullPoint2", t, 5.5f, 1f, 90f);
            At("SeagullPoint3", t, -5.5f, -3f, -90f);
            At("BoxPoint1", t, -2f, -10f);
            At("BoxPoint2", t, 2f, -10f);
            At("SpecialFishPoint", t, -0.5f, -9.5f);
            At("BossPoint", t, 0f, -10f);
            // The top wall spans y 9.5 to 10.5, just above the screen top at 8. The bottom wall
            // spans -13 to -12, below the spawn rows at -9.5 and -10. The side walls at x = ±7.5
            // are 26 units tall.
            var walls = Go("Collider", t).transform;
            Wall(walls, "collider1", 0f, 10f, 20f, 1f);
            Wall(walls, "collider2", 0f, -12.5f, 20f, 1f);
            Wall(walls, "collider3", -7.5f, 0f, 1f, 26f);
            Wall(walls, "collider4", 7.5f, 0f, 1f, 26f);
        }

        static void Wall(Transform parent, string name, float x, float y, float w, float h)
        {
            // Each wall is a trigger box with a GameWall, positioned in world space through At.
            var go = At(name, parent, x, y);
            var box = go.AddComponent<BoxCollider2D>();
            box.size = new Vector2(w, h);
            box.isTrigger = true;
            go.AddComponent<GameWall>();
        }

        // Guides as NewUserGuideView reads them, with the titles and texts of Language_Item
        // (1301-1310, 1311-1320): 2 (drag over the fish), 4 (skills) and 5 (crew) show their UI
        // hints, the others the shared message box. BoxGuide is there for NewUserGuideView only.
        static void BuildGuide(Transform canvas)
        {
            var view = Go("NewUserGuideView", canvas, true);
            view.GetComponent<RectTransform>().sizeDelta = new Vector2(720f, 1280f);
            view.AddComponent<UIAdaptivePoivt>();
            Ui<Image>("btnMask", view.transform, false).gameObject.AddComponent<Button>();
            // MessageBox starts inactive and holds the title and text labels under picBG.
            var bg = Ui<Image>("picBG", Go("MessageBox", view.transform, true, false).transform).transform;
            Ui<Text>("lblTitle", bg);
            Ui<Text>("lblText", bg);
            var hints = new Dictionary<int, GameObject>();
            hints[2] = Ui<Image>("SliderGuide", view.transform, false).gameObject;
            hints[4] = Ui<Image>("SkillGuide", view.transform, false).gameObject;
            hints[5] = Ui<Image>("CrewGuide", view.transform, false).gameObject;
            Ui<Image>("BoxGuide", view.transform, false);

            var guide = view.AddComponent<NewUserGuideView>();
            // Guide 2 gets titleID 1302, textID 1312, type UI and SliderGuide. Guide 1 has no
            // hint, so it gets MessageBox and an empty objUI.
            for (int id = 1; id <= 10; id++)
            {
                var item = new GuideItem { guideID = id, name = "Guide" + id, titleID = 1300 + id, textID = 1310 + id };
                item.type = hints.ContainsKey(id) ? GuideType.UI : GuideType.MessageBox;
                // MessageBox guides get an empty array, not null.
                item.objUI = hints.ContainsKey(id) ? new[] { hints[id] } : new GameObject[0];
                guide.listGuide.Add(item);
            }
        }
    }
}
