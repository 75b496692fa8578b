// The start: does Unity's part for one level, with the real scripts in a scene built through the engine stand-in.
using System;
using UnityEngine;

// Preferences are set up before the sound, ads and level objects, since sound and the level read
// them.
Application.LoadLevel("Level1");
Scene.Activate<PreferenceManager>("PreferenceManager");
SoundManager sound = Scene.Sound();
AdsManager ads = Scene.Activate<AdsManager>("AdsManager");
// The banner is registered under the AdsManager's scene banner id, which the tests look up as
// Level1_AdsManager.
Console.WriteLine("Banner shown: " + AdsManager.registerdBanners[ads.sceneBannerId].IsOnScreen);
GameManager game = Scene.Level(true, 30);
Console.WriteLine("Tips: " + game.uiControls.tipsLabel.text + " | state: " + Game.gameState);

game.uiControls.CloseTips();
// Twelve seconds on the host clock; the countdown only runs once CloseTips has started the game.
Host.Advance(12);
Console.WriteLine("Timer: " + game.uiControls.timerLabel.text + " | state: " + Game.gameState);

sound.PlaySound(AudioClips.ObjectiveComplete);
game.HandleGameOver(true);
Console.WriteLine("Won | state: " + Game.gameState + " | best time: " + PlayerPrefs.GetFloat(game.levelID) + " s | gold: " + PreferenceManager.gold);

ads.ShowInterstitial();
ads.ShowAppLovinIncentivizedAd();
// The reward events of the AppLovin stub arrive on the next frame, so the gold only changes after
// this Advance.
Host.Advance(1);
Console.WriteLine("After the double-gold video | gold: " + PreferenceManager.gold);
