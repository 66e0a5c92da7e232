/*
 * Loads the XACT audio engine, wave bank and sound bank from fixed content paths into static
 * fields, which the nested Music and Sound helpers also use. Initialize must run before anything
 * reads soundBank or musicCategory, and Update then pumps the engine each frame. AdjustVolume
 * reads the default gamepad to move the music category's volume up or down.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using MetaEngine.Input;

namespace MetaEngine.Audio
{
	public class AudioHelper
	{
		/// <summary>
		/// Shared by every instance and nested class; stays null until Initialize runs, which
		/// Update and Sound.Play check for.
		/// </summary>
		public static AudioEngine audioEngine;
		public static WaveBank    waveBank;
		public static SoundBank   soundBank;
		public static AudioCategory musicCategory;
		
		
		private float musicVolume = 1.0f;
		private InputHelper input;
		
		public static void Initialize ()
		{
			// Initialize sound assets.
			AudioHelper.audioEngine = new AudioEngine ("Content\\Audio\\Sounds.xgs");
			AudioHelper.waveBank = new WaveBank (AudioHelper.audioEngine, "Content\\Audio\\Wave Bank.xwb");
			AudioHelper.soundBank = new SoundBank (AudioHelper.audioEngine, "Content\\Audio\\Sound Bank.xsb");

			// Get the categories for adjusting volume.
			AudioHelper.musicCategory = AudioHelper.audioEngine.GetCategory ("Music");
		}
		
		public static void Update (GameTime gameTime)
		{
			if (AudioHelper.audioEngine != null) 
			{
			  AudioHelper.audioEngine.Update ();
			}
		}
		
		public void AdjustVolume (GameTime gameTime)
		{
			input = new InputHelper ();
			if(input.CheckButton( Microsoft.Xna.Framework.Input.Buttons.X))
			{
				// Each call while X is held adds 0.01, so from 1.0 it takes 100 calls to reach the
				// 2.0 cap; A lowers it the same way toward 0.
				musicVolume = MathHelper.Clamp (musicVolume + 0.01f, 0.0f, 2.0f);
			}
			if(input.CheckButton(Microsoft.Xna.Framework.Input.Buttons.A))
			{
				musicVolume = MathHelper.Clamp (musicVolume - 0.01f, 0.0f, 2.0f);
			}
			AudioHelper.musicCategory.SetVolume (musicVolume);
		}
		
		public class Music
		{
			/// <summary>
			/// Static, so every Music shares one name, and Stop fetches the cue named by the most
			/// recently constructed instance.
			/// </summary>
			static string soundName;
			public bool Playing;
			
			public Cue musicCue;
			
			public void Play (string soundName)
			{
				musicCue.Play ();
			}
			
			public Music (string setSoundName, Cue setMusicCue)
			{
				musicCue = setMusicCue;
				soundName = setSoundName;
			}
			
			/// <summary>
			/// Stops the cue that Play started, then fetches a fresh cue by the shared name for
			/// the next Play, since a stopped cue cannot be played again.
			/// </summary>
			public void Stop (Microsoft.Xna.Framework.Audio.AudioStopOptions option)
			{
				musicCue.Stop (option);
				musicCue = AudioHelper.soundBank.GetCue (soundName);
			}
		}

		public class Sound
		{
			public void Play (string soundName)
			{
				// Without Initialize there is no sound bank, and the call returns without playing
				// anything.
				if (AudioHelper.soundBank == null) 
				{
					return;
				} 
				else 
				{
					AudioHelper.soundBank.PlayCue (soundName);	
				}
			}

			public string enumToString(System.Enum name){
				return name.ToString ();
			}
		}
	}
}
