using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace hex2array
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        int ldb = 0x0000;
        int GrandezzaFile = 0;
        int NumeroFile = 0x00000000;
        int Indice = 0x00000000;
        int IndiceMax = 0x00000000;
        List<byte> Dati = new List<byte>();
        int TextureSalvata = 0;
        int GrandezzaTexture = 0;
        int GrandezzaTexture1 = 0;
        int GrandezzaTexture2 = 0;
        int GrandezzaTexture3 = 0;
        int GrandezzaTexture4 = 0;
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {           
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                this.Exit();

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            try
            {
                System.IO.Stream f = TitleContainer.OpenStream("Content/extract.big");
                System.IO.BinaryReader b = new System.IO.BinaryReader(f);
                GrandezzaFile = (int)f.Length;
                for (int Posizione = 0x00000000; Posizione < GrandezzaFile; Posizione++)
                {
                    //NESSUNA CONVERSIONE
                    Dati.Add(b.ReadByte());
                }
                //FINE
                b.Close();
            }
            catch (System.IO.FileNotFoundException)
            {
            }
            for (int Posizione = 0x00000000; Posizione < GrandezzaFile - 0x00000004; Posizione++)
            {
                TextureSalvata = 0x00000000;
                //SALVA L'ULTIMO FILE
                if (Posizione == GrandezzaFile - 0x00000005)
                {
                    IndiceMax = Posizione + 0x00000005;
                    try
                    {
                        System.IO.Stream fs = new System.IO.FileStream("Content/zzz.dat", System.IO.FileMode.Create);
                        System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs);
                        for (int i = Indice; i < IndiceMax; i++)
                        {
                            bw.Write(Dati[i]);
                        }
                        bw.Close();
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                    }
                    NumeroFile += 0x00000001;
                    Indice = IndiceMax;
                }
                //FINE
                //SALVATAGGIO FILE TEXT
                if (Dati[Posizione] == 0x44 & Dati[Posizione + 0x01] == 0x44 & Dati[Posizione + 0x02] == 0x53)
                {
                    IndiceMax = Posizione;
                    try
                    {
                        System.IO.Stream fs = new System.IO.FileStream("Content/" + NumeroFile + ".dat", System.IO.FileMode.Create);
                        System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs);
                        for (int i = Indice; i < IndiceMax; i++)
                        {
                            bw.Write(Dati[i]);
                        }
                        bw.Close();
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                    }
                    Indice = IndiceMax;
                    //SALVATAGGIO DDS
                    while (TextureSalvata == 0x00000000)
                    {
                        if (Posizione == GrandezzaFile || Posizione < GrandezzaFile - 0x00000004 && Dati[Posizione] == 0x00 & Dati[Posizione + 0x01] == 0x00 & Dati[Posizione + 0x02] == 0x00 & Dati[Posizione + 0x03] == 0x00 & Dati[Posizione + 0x04] == 0x74)
                        {
                            IndiceMax = Posizione;
                            try
                            {
                                System.IO.Stream fs = new System.IO.FileStream("Content/" + NumeroFile + ".dds", System.IO.FileMode.Create);
                                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs);
                                for (int i = Indice; i < IndiceMax; i++)
                                {
                                    bw.Write(Dati[i]);
                                }
                                bw.Close();
                            }
                            catch (System.IO.FileNotFoundException)
                            {
                            }
                            Indice = IndiceMax;
                            NumeroFile += 0x00000001;
                            TextureSalvata = 0x00000001;
                        }
                        Posizione += 0x00000001;
                    }
                    Posizione -= 0x00000002;
                }
                //FINE
            }
            base.Draw(gameTime);
            this.Exit();
        }
    }
}
