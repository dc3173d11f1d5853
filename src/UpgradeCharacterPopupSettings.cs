/*
 * Builds the localized prestige and transcend explanation text shown in the upgrade popup. Each
 * public method passes its translation key and built-in fallback to one helper, which inserts the
 * character's name into the text.
 */
using System.Runtime.CompilerServices;

using UnityEngine;

using TaltaDor.DataModel;

public static class UpgradeCharacterPopupSettings
{
    static string defaultPrestigeMessage = "This boosts {0}'s Max Level and Max Stats for more power! But you'll have to grow them back up from Level 1. NOT LOCALIZED!";
    static string defaultTranscendMessage = "This boosts {0}'s Max Level and Max Stats for more power! But you'll have to grow them back up from Level 1. NOT LOCALIZED!";

    public static string PrestigeMessageFormat(CharacterId characterId)
    {
        return CharacterNameMessageFormat(characterId, "upgrade_character_prestige_message", defaultPrestigeMessage);
    }

    public static string TranscendMessageFormat(CharacterId characterId)
    {
        return CharacterNameMessageFormat(characterId, "upgrade_character_transcend_message", defaultTranscendMessage);
    }

    private static string CharacterNameMessageFormat(CharacterId characterId, string key, string defaultMessage)
    {
        // The built-in message is handed to the lookup as its default. The text must contain a {0}
        // placeholder for the name.
        string messageFormat = Singleton<TranslateManager>.Instance.Get(key, defaultMessage);

        Character character;
        // An unknown character gives an empty message rather than a format with no name.
        if (!Model.Instance.Characters.TryGetValue(characterId, out character)) {
            return string.Empty;
        }

        return string.Format(messageFormat, character.name);
    }
}
