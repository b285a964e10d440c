/*
 * Holds the mission text shown to the player as two static lookup tables, one per episode, keyed
 * by strings of the form Lvl<n>Step<m> that name a level and a step within it. Entries break lines
 * with System.Environment.NewLine, so the separator follows the running platform. The tables are
 * built once, when the class is first used, and their references cannot be reassigned, though
 * readonly does not stop callers from adding or changing entries.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using UnityEngine;

/// <summary>
/// Has no instance members, so callers read the tables through the class name, for example
/// AssistantText.Instruction["Lvl2Step1"].
/// </summary>
public class AssistantText
{
    /// <summary>
    /// Covers levels 1 to 16, each with Step0 and Step1, and only level 14 adds a Step2. Levels 1
    /// to 4 pair a story line at Step0 with a short goal and hint at Step1, while levels 5 to 13,
    /// 15 and 16 give both steps the same text. The dictionary has no comparer, so key lookup is
    /// ordinal and case-sensitive. The indexer throws KeyNotFoundException for an unlisted key such
    /// as Lvl17Step0 or Lvl14Step3, so TryGetValue suits keys built from a level number.
    /// </summary>
    public static readonly Dictionary<string, string> Instruction = new Dictionary<string, string>()
    {
        {"Lvl1Step0", "your neighbour is at home."+System.Environment.NewLine+
                      "Lets get into his house.Find the main entrance and enter his house" },
        {"Lvl1Step1",   "Enter the house!"+System.Environment.NewLine+
                        "Hint: Find the main entrance." },

       {"Lvl2Step0", "Your neighbor is making coffee. "+System.Environment.NewLine+
                     "You need to steal his coffee when he is away. Go Get the coffee before he comes back." },
        {"Lvl2Step1",   "Steal Coffee!"+System.Environment.NewLine+
                        "Hint: Look for coffee mug in the kitchen." },

       {"Lvl3Step0", "He is going for a dinner tonight. He is getting ready for the date. Steal his clothes from bathroom and ruin his date." },
        {"Lvl3Step1",   "Steal Clothes!"+System.Environment.NewLine+
                        "Hint: Look for clothes in bathrooms." },

       {"Lvl4Step0", "You are Awesome."+System.Environment.NewLine+
        "I think your neighbour is looking for his coffee.. :D. He has a precious Fish Bowl. Now it is time to steal that." },
        {"Lvl4Step1",   "Steal Fish Bowl!"+System.Environment.NewLine+
                        "Hint: Get help from Radar on Top Right of screen. Reach the green dot." },

       {"Lvl5Step0", "Your neighbor got a valuable award for his achievements."+System.Environment.NewLine+
                     "You need to steal this valuable award statue when he is away." },
        {"Lvl5Step1", "Your neighbor got a valuable award for his achievements."+System.Environment.NewLine+
                     "You need to steal this valuable award statue when he is away." },

        {"Lvl6Step0", "Recently he won $5,000 in a lucky draw. He put this money in the locker"+System.Environment.NewLine+
                     "You have to steal it when he is away."},
        {"Lvl6Step1", "Recently he won $5,000 in a lucky draw. He put this money in the locker"+System.Environment.NewLine+
                     "You have to steal it when he is away."},

        {"Lvl7Step0", "He just got retirement fund today and all his savings are in his briefcase. "+System.Environment.NewLine+
                     "Go Get that briefcase. Beware, do not get caught." },
        {"Lvl7Step1", "He just got retirement fund today and all his savings are in his briefcase. "+System.Environment.NewLine+
                     "Go Get that briefcase. Beware, do not get caught." },

        {"Lvl8Step0", "Your neighbor has an antique item. "+System.Environment.NewLine+
                     "It is a rabbit stone. Steal the rabbit stone when he is not around." },
        {"Lvl8Step1", "Your neighbor has an antique item. "+System.Environment.NewLine+
                     "It is a rabbit stone. Steal the rabbit stone when he is not around." },

        {"Lvl9Step0", "He used to watch movie on every Saturday with friends."+System.Environment.NewLine+
                     "Go and smash his TV."},
        {"Lvl9Step1", "He used to watch movie on every Saturday with friends."+System.Environment.NewLine+
                     "Go and smash his TV."},

        {"Lvl10Step0", "He is working on an important assignment as he needs to meet his deadline."+System.Environment.NewLine+
                     "Go and smash his laptop he is working on."},
        {"Lvl10Step1", "He is working on an important assignment as he needs to meet his deadline."+System.Environment.NewLine+
                     "Go and smash his laptop he is working on."},

        {"Lvl11Step0", "He loves his amplifier a lot and he is waiting for his girlfriend for a party tonight. "+System.Environment.NewLine+
                     "Ruin his party!"},
        {"Lvl11Step1", "He loves his amplifier a lot and he is waiting for his girlfriend for a party tonight. "+System.Environment.NewLine+
                     "Ruin his party!"},

        {"Lvl12Step0", "His favourite beverage is being placed on bed, he is busy in making snacks."+System.Environment.NewLine+
                     "Go and steal his drink."},
        {"Lvl12Step1", "His favourite beverage is being placed on bed, he is busy in making snacks."+System.Environment.NewLine+
                     "Go and steal his drink."},

        {"Lvl13Step0", "Your neighbor is packing his stuff for shifting."+System.Environment.NewLine+
                     "Break his stuff when he is not around."},
        {"Lvl13Step1", "Your neighbor is packing his stuff for shifting."+System.Environment.NewLine+
                     "Break his stuff when he is not around."},

        {"Lvl14Step0", "Your neighbor used to study at night and use his lamp"+System.Environment.NewLine+
                     "Steal his lamp when he is not around"},
        {"Lvl14Step1", "Go Get the lamp before he comes "},
        {"Lvl14Step2", "You need to be enough sharp!"},

        {"Lvl15Step0", "Your neighbor has a beautiful imported plant in his bedroom."+System.Environment.NewLine+
                     "You need to steal it when he is away."},
        {"Lvl15Step1", "Your neighbor has a beautiful imported plant in his bedroom."+System.Environment.NewLine+
                     "You need to steal it when he is away."},

        {"Lvl16Step0", "Finally, His girlfriend bought him an antique vase on his"+System.Environment.NewLine+
                     " birthday. You have to steal his present very wisely."},
        {"Lvl16Step1", "Finally, His girlfriend bought him an antique vase on his"+System.Environment.NewLine+
                     " birthday. You have to steal his present very wisely."}

    };
    /// <summary>
    /// Holds only level 1 of the second episode, with steps 0 to 2, so any other level key raises
    /// KeyNotFoundException through the indexer. Unlike Instruction, its text has no NewLine
    /// breaks.
    /// </summary>
    public static readonly Dictionary<string, string> Episode2Instructions = new Dictionary<string, string>()
    {

        {"Lvl1Step0",
            "There are words on the street that your neighbour have missiles planted in his house." +
            "Find them and diffuse them.Before They Go Off."},
        {"Lvl1Step1",
            "Find Missiles. Deep inside the house."},
        {"Lvl1Step2",
            "Hurry Diffuse Them Now!!"}


    };
}
