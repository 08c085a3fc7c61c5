// The host's scene 0, built in code as the Unity player would load it from the scene file: the objects,
// their components and the fields the inspector would set.
using UnityEngine;

namespace Host
{
    public static class Scene
    {
        const int PlayerLayer = 3;
        const int InteractionLayer = 6;

        public static void Build()
        {
            new GameObject("UI").AddComponent<LoadResources>();
            Box("Floor", new Vector3(0f, -0.5f, 0f), Vector3.zero, new Vector3(40f, 1f, 40f)).gameObject.AddComponent<CanBreakThings>();
            new GameObject("Trash Bin").transform.position = new Vector3(0f, -20f, 0f);
            BuildSFX();
            SO_Player settings = Resources.Load<SO_Player>("Scriptable Obj/Player");
            BuildPlayer(settings);

            Clock clock = new GameObject("Clock").AddComponent<Clock>();
            clock.speed = 0.2f;
            clock.startTime = 8f;

            BuildShop();

            QuestGiver npc = Interactable<QuestGiver>("NPC", new Vector3(3f, 0f, 2f), new Vector3(0f, 1f, 0f), new Vector3(0.6f, 2f, 0.6f));
            npc.questType = "BuyAlcohol";
            npc.quests = Child(npc.gameObject, "Quests", Vector3.zero);
            Interactable<Bed>("Bed", new Vector3(-3f, 0f, 1f), new Vector3(0f, 0.3f, 0f), new Vector3(1f, 0.6f, 2f));

            Door door = Interactable<Door>("Door", new Vector3(-2f, 0f, -3f), new Vector3(0f, 1f, 0f), new Vector3(1f, 2f, 0.1f));
            door.gameObject.AddComponent<Animator>();
            door.canOpen = true;

            GameObject windowObject = new GameObject("Window");
            windowObject.AddComponent<MeshRenderer>();
            windowObject.AddComponent<Animator>();
            Window window = Interactable<Window>(windowObject, new Vector3(2f, 0f, -3f), new Vector3(0f, 1.5f, 0f), new Vector3(1.2f, 1f, 0.1f));
            window.canOpen = true;
            window.brokenWindowPrefab = Resources.Load<Transform>("Items/Broken Window");
            window.groundHitPower = 100f;

            Grill grill = Interactable<Grill>("Grill", new Vector3(3f, 0f, -1f), new Vector3(0f, 0.4f, 0f), new Vector3(1.2f, 0.8f, 1.2f));
            BoxCollider heat = grill.gameObject.AddComponent<BoxCollider>();
            heat.center = new Vector3(0f, 0.8f, 0f);
            heat.size = new Vector3(1.2f, 0.8f, 1.2f);
            heat.isTrigger = true;

            Object.Instantiate(Resources.Load<GameObject>("Items/Sandwich"), new Vector3(-1.5f, 0.1f, 2.5f), Quaternion.identity).name = "Sandwich";
            Object.Instantiate(Resources.Load<GameObject>("Items/Sausage"), new Vector3(1.5f, 0.1f, -1.5f), Quaternion.identity).name = "Sausage";

            GameObject lights = new GameObject("Lights");
            Lights cycle = lights.AddComponent<Lights>();
            cycle.light0 = Child(lights, "Light 0", new Vector3(-2f, 3f, 0f));
            cycle.light1 = Child(lights, "Light 1", new Vector3(2f, 3f, 0f));
            cycle.light0.AddComponent<Light>();
            cycle.light1.AddComponent<Light>();

            GameObject spinner = new GameObject("Spinner");
            spinner.transform.position = new Vector3(0f, 3f, 5f);
            spinner.AddComponent<Rotation>();
            new GameObject("Drink Sign").AddComponent<RandomGenerator>();
        }

        static void BuildSFX()
        {
            GameObject sfx = new GameObject("SFX");
            SFX_Storage storage = sfx.AddComponent<SFX_Storage>();
            storage.drinkAS = Source(sfx, "Drink", out storage.drink_SFX);
            storage.burpAS = Source(sfx, "Burp", out storage.burp_SFX);
            storage.bottleAS1 = Source(sfx, "Bottle Hit Ground", out storage.bottleHitGround_SFX);
            storage.bottleAS2 = Source(sfx, "Empty Bottle Hit Ground", out storage.emptyBottleHitGround_SFX);
            storage.bottleAS3 = Source(sfx, "Broken Bottle Hit Ground", out storage.brokenBottlehitGroundSFX);
            storage.cashRegisterAS = Source(sfx, "Cash Register", out storage.cashRegister_SFX);
            storage.taskCompletedAS = Source(sfx, "Task Completed", out storage.taskCompleted_SFX);
            storage.brokenWindowAS = Source(sfx, "Broken Window", out storage.brokenWindow_SFX);
        }

        static AudioSource Source(GameObject sfx, string clipName, out AudioClip clip)
        {
            clip = Resources.Load<AudioClip>("Audio/" + clipName);
            return sfx.AddComponent<AudioSource>();
        }

        static void BuildPlayer(SO_Player settings)
        {
            GameObject player = new GameObject("Player") { layer = PlayerLayer };
            CharacterController body = player.AddComponent<CharacterController>();
            body.center = new Vector3(0f, 1f, 0f);
            body.radius = 0.3f;
            player.AddComponent<Player>();
            player.AddComponent<Vitals>();
            PlayerController controller = player.AddComponent<PlayerController>();
            PlayerInteraction interaction = player.AddComponent<PlayerInteraction>();
            CellPhone phone = player.AddComponent<CellPhone>();

            GameObject view = Child(player, "Main Camera", new Vector3(0f, 2.5f, 0f));
            view.layer = PlayerLayer;
            view.AddComponent<Camera>();
            PlayerCamera look = view.AddComponent<PlayerCamera>();
            view.AddComponent<Animator>();
            Child(view, "HandPoint", new Vector3(0.15f, -0.3f, 0.5f));

            controller.player_so = settings;
            controller.groundCheck = Child(player, "Ground Check", Vector3.zero).transform;
            interaction.player_so = settings;
            look.player_so = settings;
            look.playerBody = player.transform;
            phone.playerCamera = look;
        }

        static void BuildShop()
        {
            GameObject shopObject = new GameObject("Shop");
            shopObject.transform.position = new Vector3(0f, 0f, 3f);
            Box("Shelf", new Vector3(0f, 0.5f, 3f), Vector3.zero, new Vector3(3.2f, 1f, 0.4f)).transform.parent = shopObject.transform;
            Shop shop = shopObject.AddComponent<Shop>();
            shop.beer = Resources.Load<Consumeable>("Items/Beer");
            shop.vodka = Resources.Load<Consumeable>("Items/Vodka");
            shop.water = Resources.Load<Consumeable>("Items/Water");
            shop.beerSpawnPoints = Spots(shopObject, "Beer", 6, 0);
            shop.vodkaSpawnPoints = Spots(shopObject, "Vodka", 2, 6);
            shop.waterSpawnPoints = Spots(shopObject, "Water", 1, 8);
            shop.daysToRespawn = 1;
        }

        static Transform[] Spots(GameObject shop, string product, int count, int first)
        {
            Transform[] spots = new Transform[count];
            for (int i = 0; i < count; i++)
                spots[i] = Child(shop, $"{product} Spot {i + 1}", new Vector3(-1.2f + 0.3f * (first + i), 1.15f, 0f)).transform;
            return spots;
        }

        static GameObject Child(GameObject parent, string name, Vector3 localPosition)
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            child.transform.localPosition = localPosition;
            return child;
        }

        static BoxCollider Box(string name, Vector3 position, Vector3 center, Vector3 size)
        {
            return Box(new GameObject(name), position, center, size);
        }

        static BoxCollider Box(GameObject go, Vector3 position, Vector3 center, Vector3 size)
        {
            go.transform.position = position;
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.center = center;
            box.size = size;
            return box;
        }

        static T Interactable<T>(string name, Vector3 position, Vector3 center, Vector3 size) where T : global::Interactable
        {
            return Interactable<T>(new GameObject(name), position, center, size);
        }

        static T Interactable<T>(GameObject go, Vector3 position, Vector3 center, Vector3 size) where T : global::Interactable
        {
            go.tag = "Interactable Object";
            go.layer = InteractionLayer;
            Box(go, position, center, size);
            return go.AddComponent<T>();
        }
    }
}
