// Stand-in for the phone platform's services (ads, billing, leaderboards and achievements, share,
// rating, live tiles, the mic-based ad SDK, quitting the app), not the services themselves. Each
// request is printed as the phone would show or do it. Initialize saves the store listing's prices
// of the consumable products "0".."5" where the game reads them. A purchase answers unpaid ("false")
// unless a test's own call sets PaysPurchases.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Platform
{
    public static class Phone
    {
        public static bool PaysPurchases;
        public static bool MicOn;
        public static bool BackgroundAdsAllowed;
        public static string Banner = "hidden";
        public static List<string> Scores = new List<string>();
        public static List<string> Achievements = new List<string>();
        public static readonly string[] Prices = { "$0.99", "$1.99", "$2.99", "$4.99", "$9.99", "$19.99" };

        public static void Request(string request, string id, Action<string> answer)
        {
            string result = "true";
            switch (request)
            {
                case "InitExternalSDK": Say("ad SDK started"); break;
                case "Initialize":
                    for (int i = 0; i < Prices.Length; i++) PlayerPrefs.SetString("CrayOnCar100" + i, Prices[i]);
                    Say("services initialised, store prices " + string.Join(" ", Prices));
                    break;
                case "Show_FullScreen_Ads": Say("full-screen ad shown" + (id == string.Empty ? string.Empty : " (placement " + id + ")")); break;
                case "Show_Banner_Top_Ads": Banner = "top"; Say("banner shown at the top"); break;
                case "Show_Banner_Bottom_Ads": Banner = "bottom"; Say("banner shown at the bottom"); break;
                case "Hide_Banner_Ads": Banner = "hidden"; Say("banner hidden"); break;
                case "InAppConsumable":
                case "InAppNonConsumable":
                    result = PaysPurchases ? "true" : "false";
                    Say("store: product " + id + (PaysPurchases ? " paid" : " not paid"));
                    break;
                case "RateApplication": result = "false"; Say("rate-this-app prompt, not rated"); break;
                case "Send_Score": Scores.Add(id); Say("leaderboard: score " + id + " sent"); break;
                case "Show_Score": Say("leaderboard shown"); break;
                case "Send_Achievement": Achievements.Add(id); Say("achievement " + id + " unlocked"); break;
                case "Show_Achievement": Say("achievements shown"); break;
                case "ShareScore": Say("share sheet: " + id); break;
                case "sendLiveTileNotify": Say("live tile: " + id); break;
                case "MicStatus":
                    MicOn = id == "1";
                    result = id;
                    Say("microphone ad SDK " + (MicOn ? "opted in" : "opted out"));
                    break;
                case "ApplicationQuit": Say("app closes"); Application.Quit(); break;
                default: Say(request + " " + id); break;
            }
            if (answer != null) answer(result);
        }

        static void Say(string line) { Console.WriteLine("[phone] " + line); }
    }
}
