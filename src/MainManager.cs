/*
 * Serializable save-state singleton. The first access to Instance creates it and loads "game.data"
 * through BinaryFileIO; if no file is found, it falls back to init defaults. Only the language and
 * sound setters save straight away; the other setters change memory until SaveGameData runs.
 * mAllStage is NonSerialized, so it reads 0 after a load. Loading also applies the saved sound
 * setting as an AudioListener volume of 0 or 1.
 */
using UnityEngine;
using System;
	
	[Serializable]	
	public class MainManager {
		private static MainManager mThis;
		public int[,] score;
		private int mLanguage;
		private int mSound;
		
		[NonSerialized] private int mAllStage;
		private int mClearStage;
		private int mLastPlayedStage;
		private int mStage;
		private int mChapter;
		
		private MainManager() {}
		
		public static MainManager Instance {
			get {
				if (mThis == null) {
					// mThis must be assigned before LoadGameData, because init writes through
					// mThis.
					mThis = new MainManager();
					mThis.LoadGameData();
				}
				return mThis;
			}
		}

		public int AllStage {
			get {
				return mAllStage;	
			}
		}
		
		public int ClearStage {
			get {
				return mClearStage;	
			}
		}
		
		public int LastPlayedStage {
			get {
				return mLastPlayedStage;	
			}
		}
		
		public int stage {
			get {
				return mStage;	
			}
		}

        	public int chapter {
			get {
				return mChapter;	
			}
		}
		
		public int sound {
			get {
				return mSound;	
			}
		}
		
		public int language {
			get {
				return mLanguage;	
			}
		}
		
		public void setAllStage(int __value) {
			mAllStage = __value;	
		}

		public void setClearStage(int __value) {
			mClearStage = __value;	
		}
		
		public void setLastPlayedStage(int __value) {
			mLastPlayedStage = __value;	
		}
		
		public void setStage(int __value) {
			mStage = __value;	
		}
		
		public void setChapter(int __value) {
			mChapter = __value;	
		}
		
		public void setLanguage(int __language) {
			mLanguage = __language;
			SaveGameData();
		}
		
		public void setSound(int __sound) {
			mSound = __sound;
			SaveGameData();
		}
		
		public void LoadGameData() {
			
  			// Returns null when the file is missing or holds another type, and init then runs.
  			// Deserialization errors are not caught here.
  			MainManager temp = BinaryFileIO.binaryLoadFile("game.data") as MainManager;
            			
			if (temp == null) {
				mThis.init();
				Debug.Log("init game data");
				
				return;
			}
			
			Debug.Log ("stage : " + temp.mStage);
			Debug.Log ("clear stage : " + temp.mClearStage);
			Debug.Log ("lastPlayedStage : " + temp.mLastPlayedStage);
			Debug.Log ("Chapter : " + temp.mChapter);
			// A language of 0 is logged as English, and any other value as Korean.
			if(temp.mLanguage == 0){
				Debug.Log ("language : english, " + temp.mChapter);
			}else{
				Debug.Log ("language : korean, " + temp.mChapter);
			}	
			Debug.Log ("sound , " + temp.mSound);
			if(temp.mSound == 0){
				AudioListener.volume = 0;
			}else{
				AudioListener.volume = 1;
			}
			
			// The loaded copy replaces the instance created in Instance.
			mThis = temp;
			
		}
		
		public void init() {
			mThis.mClearStage = 0;
			mThis.mLastPlayedStage = 0;
			mThis.mChapter = 0;
			// A fresh 9 by 9 score table, all zeros.
			mThis.score = new int[9, 9];
			mThis.mSound = 1;
			mThis.mLanguage = 0;
			AudioListener.volume = 1;
		}
		
		public void SaveGameData() {
			BinaryFileIO.binarySaveFile(mThis, "game.data");
		}

}
