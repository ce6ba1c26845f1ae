/*
 * Owns every background texture and up to four ambient animations, and swaps them in when a world
 * starts. The constructor loads all textures once, so activateBackground only reassigns them to
 * the single shared Background and sets the weather flags for the chosen world. After that, Update
 * advances the animations and the background each frame. DrawBack and DrawFront split the drawing
 * into two layers so callers can draw gameplay sprites between them. Both draw passes shift
 * everything by the negated camera X.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    public class BackgroundManager
    {
        /// <summary>
        /// Kept from the game so that textures are loaded through the same content pipeline as the
        /// rest of the game.
        /// </summary>
        private ContentManager Content;

        /// <summary>
        /// A single instance is reused for every world; activateBackground reconfigures it rather
        /// than replacing it.
        /// </summary>
        public Background CurrentBackground;
        public bool SideScroll = false;
        public bool IsRaining = false;
        public bool IsSpeed = false;
        public int MaxX;
        public int MaxY;
        /// <summary>
        /// Used only by worlds that set IsRaining. Worlds 7, 9 and 10 leave it unchanged, so it
        /// keeps the previous world's value.
        /// </summary>
        public int RainLimit;
        // Common animations for backgrounds
        Texture2D t2dPharmaLight, t2dPharmaDoor, t2dEngineSmoke, t2dCarWarning, t2dRedEyes, t2dStreetLight, t2dZombieHand, t2dFire;
        // Textures for Background
        Texture2D t2dPharmaTitle, t2dStreetNormal, t2dParkBack, t2dParkFront, t2dStreetTwoBack, t2dStreetTwoFront, t2dForestBack, t2dForestFront, t2dLaGrangeBack, t2dLaGrangeFront, t2dCemetaryBack, t2dCemetaryFront, t2dHighwayBack, t2dHighWayFront, t2dHighWayFrontFront, t2dTheRush, t2dGround;
        // DLC Textures
        Texture2D Hospice1, Hospice2, WarehouseFront, WarehouseBack;

        /// <summary>
        /// A fixed pool of four slots. Each world activates only the slots it needs, and the rest
        /// stay in their reset state from activateBackground.
        /// </summary>
        BackgroundAnimation[] bgAnim = new BackgroundAnimation[4];

        public BackgroundManager(Game game)
        {
            // Every Content.Load below runs at construction, so a missing asset fails here rather
            // than when a level starts.
            Content = game.Content;

            // Contents loading
            t2dStreetNormal = Content.Load<Texture2D>(@"Textures\Backgrounds\Street_Normal");

            t2dParkBack = Content.Load<Texture2D>(@"Textures\Backgrounds\Park_Back");
            t2dParkFront = Content.Load<Texture2D>(@"Textures\Backgrounds\Park_Front");

            t2dStreetTwoBack = Content.Load<Texture2D>(@"Textures\Backgrounds\Street_Two_Back");
            t2dStreetTwoFront = Content.Load<Texture2D>(@"Textures\Backgrounds\Street_Two_Front");

            t2dForestBack = Content.Load<Texture2D>(@"Textures\Backgrounds\Forest_Back");
            t2dForestFront = Content.Load<Texture2D>(@"Textures\Backgrounds\Forest_Front");

            t2dLaGrangeBack = Content.Load<Texture2D>(@"Textures\Backgrounds\LaGrange_Back");
            t2dLaGrangeFront = Content.Load<Texture2D>(@"Textures\Backgrounds\LaGrange_Front");

            t2dCemetaryBack = Content.Load<Texture2D>(@"Textures\Backgrounds\Cemetery_Back");
            t2dCemetaryFront = Content.Load<Texture2D>(@"Textures\Backgrounds\Cemetery_Front");

            t2dHighwayBack = Content.Load<Texture2D>(@"Textures\Backgrounds\Highway_Back");
            t2dHighWayFront = Content.Load<Texture2D>(@"Textures\Backgrounds\Highway_Front");
            t2dHighWayFrontFront = Content.Load<Texture2D>(@"Textures\Backgrounds\Highway_Front_Front");
            t2dTheRush = Content.Load<Texture2D>(@"Textures\Backgrounds\TheRushBack");
            t2dGround = Content.Load<Texture2D>(@"Textures\Backgrounds\Ground");

            // Animations
            t2dPharmaLight = Content.Load<Texture2D>(@"Textures\Backgrounds\Animations\PharmaLight");
            t2dPharmaTitle = Content.Load<Texture2D>(@"Textures\Backgrounds\Animations\PharmaTitle");
            t2dPharmaDoor = Content.Load<Texture2D>(@"Textures\Backgrounds\Animations\PharmaDoor");
            t2dEngineSmoke = Content.Load<Texture2D>(@"Textures\Backgrounds\Animations\EngineSmoke");
            t2dCarWarning = Content.Load<Texture2D>(@"Textures\Backgrounds\Animations\CarWarning");
            t2dRedEyes = Content.Load<Texture2D>(@"Textures\Backgrounds\Animations\RedEyes"); // Not use
            t2dStreetLight = Content.Load<Texture2D>(@"Textures\Backgrounds\Animations\StreetLight");
            t2dZombieHand = Content.Load<Texture2D>(@"Textures\Backgrounds\Animations\ZombieHand");
            t2dFire = Content.Load<Texture2D>(@"Textures\Backgrounds\Animations\Fire");

            // DLC Content
            Hospice1 = Content.Load<Texture2D>(@"DLC1\Textures\Backgrounds\Hospice_Front");
            Hospice2 = Content.Load<Texture2D>(@"DLC1\Textures\Backgrounds\Hospice_Front2");
            WarehouseFront = Content.Load<Texture2D>(@"DLC1\Textures\Backgrounds\warehouse_front");
            WarehouseBack = Content.Load<Texture2D>(@"DLC1\Textures\Backgrounds\warehouse_back");

            // Set the default background
            CurrentBackground = new Background(null, t2dStreetNormal, null, 256);
            // The default background exists so that CurrentBackground is never null before the
            // first activateBackground call, because ResetAll and Update dereference it.
            RainLimit = 240;

            // The pool is filled up front so that Reset, Update and Draw can loop over every slot
            // without null checks.
            for (int i = 0; i < bgAnim.Length; i++)
            {
                bgAnim[i] = new BackgroundAnimation();
            }
        }

        public void ResetAll()
        {
            // Both the background and every animation slot are cleared, but no new world is set
            // up. activateBackground must run before drawing anything meaningful again.
            CurrentBackground.Deactivate();
            for(int i = 0; i < bgAnim.Length; i++){
                bgAnim[i].Reset();
            }
        }

        /// <summary>
        /// Resets all shared state first, then applies the settings for one world. A World value
        /// that matches no branch keeps the previous textures and IsScrolling setting with the
        /// flags cleared, and it still reaches the MaxX computation and Activate.
        /// </summary>
        public void activateBackground(int World, int CameraWidth){
            CurrentBackground.Deactivate();
            // Both flags are cleared here so that only the worlds that set them turn them on. For
            // example, world 7 sets neither, so it ends up with no rain and no speed.
            IsRaining = false;
            IsSpeed = false;

            // Animations from the previous world must be reset. Otherwise a world that uses fewer
            // slots, such as world 2 with two slots, would keep showing the old world's animations
            // in slots 2 and 3.
            for (int i = 0; i < bgAnim.Length; i++)
            {
                bgAnim[i].Reset();
            }

            CurrentBackground.Y = 0;

            // Level 1: Street With PharmaPsi
            if (World == 1)
            {
                IsRaining = true;
                CurrentBackground.SetTextures(null, t2dStreetNormal, null, 272);
                RainLimit = 244;
                // All three fire animations share the same frame count and speed and differ only
                // in position.
                bgAnim[0].Activate(1581, 165, t2dStreetLight, 3, 0.2f, false);
                bgAnim[1].Activate(962, 200, t2dFire, 5, 0.1f, false); //fire
                bgAnim[2].Activate(962, 91, t2dFire, 5, 0.1f, false); //fire
                bgAnim[3].Activate(894, 91, t2dFire, 5, 0.1f, false); //fire
                CurrentBackground.IsScrolling = false;
            }

            // Level 2: Abandonned Park
            else if (World == 2)
            {
                IsRaining = true;
                CurrentBackground.SetTextures(null, t2dParkBack, t2dParkFront, 216);
                RainLimit = 184;
                bgAnim[0].Activate(594, 70, t2dEngineSmoke, 3, 0.15f, false);
                bgAnim[1].Activate(590, 76, t2dEngineSmoke, 3, 0.2f, false);

                CurrentBackground.IsScrolling = false;
            }

            // Level 3: PharmaPsi
            else if (World == 3)
            {
                IsRaining = true;
                CurrentBackground.SetTextures(null, t2dStreetTwoBack, t2dStreetTwoFront, 236);
                RainLimit = 204;
                bgAnim[0].Activate(650, 100, t2dPharmaLight, 2, 1f, false);
                bgAnim[1].Activate(706, 176, t2dPharmaDoor, 4, 0.2f, false);
                bgAnim[2].Activate(714, 107, t2dPharmaTitle, 2, 1.5f, false);
                bgAnim[3].Activate(1080, 280, t2dCarWarning, 2, 0.5f, true);

                CurrentBackground.IsScrolling = false;
            }

            // Level 4: Highway
            else if (World == 4)
            {
                IsRaining = true;
                CurrentBackground.SetTextures(t2dHighwayBack, t2dHighWayFront, t2dHighWayFrontFront, 340);
                RainLimit = 216;
                CurrentBackground.IsScrolling = true;
                // Scrolling worlds switch IsScrolling on and set a speed. Non-scrolling worlds set
                // IsScrolling to false explicitly because the shared Background keeps its last
                // value.
                CurrentBackground.setSpeed(4);
            }

            // Level 5: Forest
            else if (World == 5)
            {
                IsRaining = true;
                CurrentBackground.SetTextures(null, t2dForestBack, t2dForestFront, 248);
                RainLimit = 216;
                CurrentBackground.IsScrolling = false;
            }

            // Level 6: LaGrange
            else if (World == 6)
            {
                IsRaining = true;
                CurrentBackground.SetTextures(null, t2dLaGrangeBack, t2dLaGrangeFront, 286);
                RainLimit = 262;
                CurrentBackground.IsScrolling = false;
            }

            // Level 7: Warehouse
            else if (World == 7)
            {
                CurrentBackground.SetTextures(null, WarehouseBack, WarehouseFront, 272);
                CurrentBackground.IsScrolling = false;
            }

            // Level 8: Cemetary
            else if (World == 8)
            {
                IsRaining = true;
                CurrentBackground.SetTextures(null, t2dCemetaryBack, t2dCemetaryFront, 248);
                RainLimit = 216;
                bgAnim[0].Activate(970, 205, t2dZombieHand, 4, 0.25f, false);
                bgAnim[1].Activate(220, 205, t2dZombieHand, 4, 0.3f, false);
                // Slot 2 is skipped in this world, so after the reset above it stays inactive.
                bgAnim[3].Activate(716, 305, t2dZombieHand, 4, 0.25f, true);
                CurrentBackground.IsScrolling = false;
            }

            // Level 9: Hospice1
            else if (World == 9)
            {
                // These worlds set IsSpeed instead of IsRaining, so rain stays off.
                IsSpeed = true;
                CurrentBackground.SetTextures(t2dHighwayBack, Hospice1, null, 300);
                CurrentBackground.IsScrolling = true;
                CurrentBackground.setSpeed(2);
            }

            // Level 10: Hospice2
            else if (World == 10)
            {
                IsSpeed = true;
                CurrentBackground.SetTextures(t2dHighwayBack, Hospice2, null, 300);
                CurrentBackground.IsScrolling = true;
                CurrentBackground.setSpeed(2);
            }

            // TheRush
            else if(World == 99)
            {
                IsRaining = true;
                CurrentBackground.SetTextures(t2dGround, t2dTheRush, null, 228);
                RainLimit = 216;
                CurrentBackground.IsScrolling = true;
                // World 99 sits outside the 1–10 range but is handled the same way as the numbered
                // worlds.
                CurrentBackground.setSpeed(32);
            }

            // Gives the furthest camera offset. For example, a 2048-wide texture with a 1280-wide
            // camera gives MaxX 768. A texture narrower than the camera gives a negative value.
            MaxX = CurrentBackground.t2d2ndPlan.Width - CameraWidth;
            // Called last so that the background is activated only after its textures and
            // scrolling settings are in place.
            CurrentBackground.Activate(World);
        }

        public void Update(GameTime gameTime)
        {
            // Every slot is updated, including slots left inactive by the current world.
            for (int i = 0; i < bgAnim.Length; i++ )
            {
                bgAnim[i].Update(gameTime);
            }
            CurrentBackground.Update();
        }

        public void DrawBack(SpriteBatch spriteBatch, GameManager gameManager)
        {
            if (CurrentBackground.IsActive)
            {
                // The camera X is negated so that moving the camera right shifts the scenery left
                // on screen.
                CurrentBackground.DrawBack(spriteBatch, -gameManager.camera.X);
            }
            for (int i = 0; i < bgAnim.Length; i++)
            {
                // Animations not flagged IsFront are drawn behind gameplay together with the back
                // layers. DrawFront draws the rest, so each slot is drawn exactly once per frame.
                if (!bgAnim[i].IsFront)
                {
                    bgAnim[i].Draw(spriteBatch, -gameManager.camera.X);
                }
            }
        }

        public void DrawFront(SpriteBatch spriteBatch, GameManager gameManager)
        {
            if (CurrentBackground.IsActive)
            {
                CurrentBackground.DrawFront(spriteBatch, -gameManager.camera.X);
            }
            for (int i = 0; i < bgAnim.Length; i++)
            {
                if (bgAnim[i].IsFront)
                {
                    bgAnim[i].Draw(spriteBatch, -gameManager.camera.X);
                }
            }
        }
    }
}
