// Stand-in for the Google Play Games plug-in: only its namespaces, which HighScores names; Social is the engine's local stand-in.
namespace GooglePlayGames { }
namespace GooglePlayGames.BasicApi { }
