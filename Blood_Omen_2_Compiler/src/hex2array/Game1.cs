/*
 * Joins numbered content files into one output file, doing all the work during the first Draw call
 * and then exiting. Starting at 0, each number N contributes N.dat and then N.dds, and a missing
 * .dds is skipped. The first missing N.dat ends the scan, and zzz.dat is appended last. The bytes
 * build up in Dati and are written to Content/compiled.big.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace hex2array {
	public class Game1 : Microsoft.Xna.Framework.Game {
		GraphicsDeviceManager graphics;
		SpriteBatch spriteBatch;

		int ldb=0;
		int GrandezzaFile = 0;
		int NumeroFile = 0;
		List<byte> Dati = new List<byte>();
		int NumeroDati = 0;
		int FileFiniti = 0;
		public Game1() {
			graphics = new GraphicsDeviceManager(this);
			Content.RootDirectory = "Content";
		}
		protected override void Initialize(){
			base.Initialize();
		}
		protected override void LoadContent() {
			spriteBatch = new SpriteBatch(GraphicsDevice);
		}
		protected override void UnloadContent() {}
		protected override void Update(GameTime gameTime) {
			if(GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed) Exit();
			
			base.Update(gameTime);
		}
		protected override void Draw(GameTime gameTime) {
		GraphicsDevice.Clear(Color.CornflowerBlue);
		// Each pass handles one file number, and the loop stops once a missing .dat sets
		// FileFiniti to 1.
		while(FileFiniti==0){
			if(FileFiniti==0){try{
				    Stream file = TitleContainer.OpenStream("Content/" + NumeroFile + ".dat");
					BinaryReader reader = new BinaryReader(file);
					GrandezzaFile = (int)(file.Length);
					for(int i = 0; i < GrandezzaFile; i++){
						Dati.Add(reader.ReadByte());
						NumeroDati = NumeroDati + 1;}
					// A missing N.dat marks the end, so the .dds for that same N is never read.
					reader.Close();}catch(FileNotFoundException){FileFiniti = 1;};}
			



			if(FileFiniti==0){try{
				    Stream file = TitleContainer.OpenStream("Content/" + NumeroFile + ".dds");
					BinaryReader reader = new BinaryReader(file);
					GrandezzaFile = (int)(file.Length);
					for(int i = 0; i < GrandezzaFile; i++){
						Dati.Add(reader.ReadByte());
						NumeroDati = NumeroDati + 1;}
					reader.Close();}catch(FileNotFoundException){};
				// This advances even when N.dds is absent, so the next pass tries N+1.
				NumeroFile = NumeroFile + 1;}
			


			// This runs only on the pass that found no .dat. For example, if 2.dat is missing,
			// zzz.dat follows 0.dat, 0.dds and 1.dat.
			if(FileFiniti==1){try{
				    Stream file = TitleContainer.OpenStream("Content/zzz.dat");
					BinaryReader reader = new BinaryReader(file);
					GrandezzaFile = (int)(file.Length);
					for(int i = 0; i < GrandezzaFile; i++){
						Dati.Add(reader.ReadByte());
						NumeroDati = NumeroDati + 1;}
					reader.Close();}catch(FileNotFoundException){};}}
		try
		{
			    var file = new FileStream("Content/compiled.big", FileMode.Create);
				var writer = new BinaryWriter(file);
				for(int i = 0 ; i < NumeroDati; i++){
					writer.Write(Dati[i]);}
				writer.Close();
		}catch(FileNotFoundException){}
		base.Draw(gameTime);
		Exit();}
	}
}
