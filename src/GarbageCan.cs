/*
 * Places eight can sprites in a shared static list and, once per frame, tests the player's bounds
 * against each one to drive two flags: the static isRaccoon, true while the player overlaps the
 * first can it touched, and isHidden, set by a fresh Space press on an overlapped can. A one-shot
 * two-second timer clears isHidden from another thread under Game.frameLock. Initialize must run
 * before Update, because Update starts the timer that Initialize creates.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using SFML.Graphics;
using SFML.System;
using SFML.Window;

namespace MMP1
{
    public class GarbageCan : GameObject
    {
        /// <summary>
        /// Static, so other classes can read it without an instance; in this class only Update
        /// writes it, and it follows collidedGarbageCan being set or cleared.
        /// </summary>
        public static bool isRaccoon = false;
        /// <summary>
        /// Set when Space hides the player; the branch that clears it also clears isHidden.
        /// </summary>
        bool hasChangedTexture = false;

        /// <summary>
        /// Static and filled by Initialize, which appends eight sprites on each call; Update and
        /// Draw walk it in insertion order.
        /// </summary>
        public static List<Sprite> garbageCans = new List<Sprite>();
        bool wasSpaceKeyPressed = false; // Um den vorherigen Status der Space-Taste zu speichern
        /// <summary>
        /// The first can found overlapping the player. While it stays set, other overlapping cans
        /// are not tracked, and only that same can clears it, once it stops overlapping.
        /// </summary>
        Sprite collidedGarbageCan;

        private static Timer isHiddenTimer;

        public bool isHidden = false;
        public override void Initialize()
        {
            // AutoReset false makes Elapsed fire once, 2000 ms after each Start, instead of
            // repeating.
            isHiddenTimer = new Timer(2000);
            isHiddenTimer.AutoReset = false;
            isHiddenTimer.Elapsed += OnIsHiddenElapsed;

            // Each can loads the same file under its own key, and its sprite reads the texture
            // back by that key.
            AssetManager.LoadTexture("Garbage Can 1", "./Assets/GarbageCan.png");
            Sprite garbageCan1 = new Sprite(AssetManager.Textures["Garbage Can 1"]);
            garbageCan1.Scale = new Vector2f(1.1f, 1.1f);
            garbageCan1.Position = new Vector2f(275, -12);
            // The rectangle covers the whole texture, so each can shows the full image at 1.1
            // scale.
            garbageCan1.TextureRect = new IntRect(0, 0,
               garbageCan1.TextureRect.Width,
               garbageCan1.TextureRect.Height);

            garbageCans.Add(garbageCan1);

            AssetManager.LoadTexture("Garbage Can 2", "./Assets/GarbageCan.png");
            Sprite garbageCan2 = new Sprite(AssetManager.Textures["Garbage Can 2"]);
            garbageCan2.Scale = new Vector2f(1.1f, 1.1f);
            garbageCan2.Position = new Vector2f(675, -10);
            garbageCan2.TextureRect = new IntRect(0, 0,
               garbageCan2.TextureRect.Width,
               garbageCan2.TextureRect.Height);

            garbageCans.Add(garbageCan2);

            AssetManager.LoadTexture("Garbage Can 3", "./Assets/GarbageCan.png");
            Sprite garbageCan3 = new Sprite(AssetManager.Textures["Garbage Can 3"]);
            garbageCan3.Scale = new Vector2f(1.1f, 1.1f);
            garbageCan3.Position = new Vector2f(820, 130);
            garbageCan3.TextureRect = new IntRect(0, 0,
               garbageCan3.TextureRect.Width,
               garbageCan3.TextureRect.Height);

            garbageCans.Add(garbageCan3);

            AssetManager.LoadTexture("Garbage Can 4", "./Assets/GarbageCan.png");
            Sprite garbageCan4 = new Sprite(AssetManager.Textures["Garbage Can 4"]);
            garbageCan4.Scale = new Vector2f(1.1f, 1.1f);
            garbageCan4.Position = new Vector2f(835, 447);
            garbageCan4.TextureRect = new IntRect(0, 0,
               garbageCan4.TextureRect.Width,
               garbageCan4.TextureRect.Height);

            garbageCans.Add(garbageCan4);

            AssetManager.LoadTexture("Garbage Can 5", "./Assets/GarbageCan.png");
            Sprite garbageCan5 = new Sprite(AssetManager.Textures["Garbage Can 5"]);
            garbageCan5.Scale = new Vector2f(1.1f, 1.1f);
            garbageCan5.Position = new Vector2f(672, 447);
            garbageCan5.TextureRect = new IntRect(0, 0,
               garbageCan5.TextureRect.Width,
               garbageCan5.TextureRect.Height);

            garbageCans.Add(garbageCan5);

            AssetManager.LoadTexture("Garbage Can 6", "./Assets/GarbageCan.png");
            Sprite garbageCan6 = new Sprite(AssetManager.Textures["Garbage Can 6"]);
            garbageCan6.Scale = new Vector2f(1.1f, 1.1f);
            garbageCan6.Position = new Vector2f(555, 270);
            garbageCan6.TextureRect = new IntRect(0, 0,
               garbageCan6.TextureRect.Width,
               garbageCan6.TextureRect.Height);

            garbageCans.Add(garbageCan6);

            AssetManager.LoadTexture("Garbage Can 7", "./Assets/GarbageCan.png");
            Sprite garbageCan7 = new Sprite(AssetManager.Textures["Garbage Can 7"]);
            garbageCan7.Scale = new Vector2f(1.1f, 1.1f);
            garbageCan7.Position = new Vector2f(97, 447);
            garbageCan7.TextureRect = new IntRect(0, 0,
               garbageCan7.TextureRect.Width,
               garbageCan7.TextureRect.Height);

            garbageCans.Add(garbageCan7);

            AssetManager.LoadTexture("Garbage Can 8", "./Assets/GarbageCan.png");
            Sprite garbageCan8 = new Sprite(AssetManager.Textures["Garbage Can 8"]);
            garbageCan8.Scale = new Vector2f(1.1f, 1.1f);
            garbageCan8.Position = new Vector2f(145, 240);
            garbageCan8.TextureRect = new IntRect(0, 0,
               garbageCan8.TextureRect.Width,
               garbageCan8.TextureRect.Height);

            garbageCans.Add(garbageCan8);
        }

        /// <summary>
        /// Raised by the timer, not by the game loop. It clears only isHidden, and
        /// hasChangedTexture keeps its value.
        /// </summary>
        public void OnIsHiddenElapsed(object sender, ElapsedEventArgs e)
        {
            // Waits for the game loop's frame, like the player's timers.
            lock (Game.frameLock)
            {
                isHidden = false;
            }
                
        }


        public override void Update(float deltaTime)
        {
            // Compared with last frame's value in wasSpaceKeyPressed, so holding Space down starts
            // at most one hide.
            bool isSpacePressed = InputManager.Instance.GetKeyPressed(Keyboard.Key.Space);

            bool isQPressed = InputManager.Instance.GetKeyPressed(Keyboard.Key.Q);

            foreach (Sprite garbageCan in garbageCans)
            {
                // The player's GetBounds rectangle is tested against this can's global bounds on
                // every frame.
                bool isCollidingWithPlayer = Game.player.GetBounds().Intersects(garbageCan.GetGlobalBounds());

                if (isCollidingWithPlayer)
                {
                    if (collidedGarbageCan == null)
                    {
                        // Der Mülleimer, der kollidiert, ist der erste, den wir gefunden haben
                        collidedGarbageCan = garbageCan;
                        isRaccoon = true; // Hier setzen, um isRaccoon auf true zu setzen

                    }
                }
                else // Wenn es keine Kollision gibt
                {
                    if (collidedGarbageCan == garbageCan)
                    {
                        // Der Mülleimer, der kollidiert hat, hört auf. Setze den Sprite zurück.
                        collidedGarbageCan = null;
                        // Suppose the player stands on cans A and B and leaves A, the tracked one.
                        // A's check clears both values, and B picks them up again when it is next
                        // checked: in the same frame if B comes later in the list, otherwise on
                        // the next frame.
                        isRaccoon = false; // Setze isRaccoon auf false
                    }
                }

                // Überprüfung auf die Taste und ob der aktuelle Mülleimer der kollidierte ist
                if (isCollidingWithPlayer && !isHidden && isSpacePressed && !wasSpaceKeyPressed)
                {
                    if (!hasChangedTexture)
                    {

                        // Writes a marker line to the console each time a hide starts.
                        Console.WriteLine("Garbage");
                        // Startet den Timer
                        isHiddenTimer.Start();
                        // Setzt die Variable isHidden auf true.
                        isHidden = true;
                        // Setzt die Variable hasChangedTexture auf true.
                        hasChangedTexture = true;
                        isCollidingWithPlayer = false;

                    }
                }
                // Only once the player has left the can it touched; the other cans leave hiding alone.
                else if (!isCollidingWithPlayer && isHidden && collidedGarbageCan == null)
                {
                    // Leaving the cans before the timer fires ends hiding at once. The first
                    // non-overlapping can checked after collidedGarbageCan is cleared resets both
                    // flags.
                    if (hasChangedTexture )
                    {
                        // Setzt die Variable hasChangedTexture auf false.
                        hasChangedTexture = false;
                        // Setzt die Variable isHidden auf false.
                        isHidden = false;
                    }
                }
            }

            // Speichert den aktuellen Tastenstatus
            wasSpaceKeyPressed = isSpacePressed;


        }
        public override void Draw(RenderWindow window)
        {
            // Drawn in list order, so a later can covers an earlier one wherever their sprites
            // overlap.
            foreach (Sprite sprite in garbageCans)
            {
                window.Draw(sprite);
            }
        }
    }
}
