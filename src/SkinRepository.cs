/*
 * Caches skins the same way skills are cached. Get returns a cached Entry at once and, on a miss,
 * creates it and sends a SkinInfoRequest. HandleSkinInfoResponse, registered in the constructor
 * and removed by Dispose, stores the returned skill id list and raises Changed. GetSkillStates
 * then combines that list with the skin's rarity from the data model and with the player's
 * profile, giving each skill a level and a cap.
 */
using System.Collections.Generic;
using System.Linq;
using TaltaDor.DataModel;
using TaltaDor.Skills;
using UnityEngine;
using TaltaDor.Profile;
using MessageType = TaltaDor.Skills.MessageType;

public class SkinRepository : System.IDisposable
{
    public class Entry
    {
        public event System.Action<Entry> Changed;

        public readonly string skin;
        /// <summary>
        /// Null until a SkinInfoResponse for this skin has been handled.
        /// </summary>
        private List<string> _skills;

        public Entry(string skin)
        {
            this.skin = skin;
        }

        public IEnumerable<string> Skills { get { return _skills; } }
        internal void Update(List<string> skills)
        {
            Log.Debug("qqq {0} updating with {1} skills", skin, string.Join(", ", skills.ToArray()));
            _skills = skills;
            if (Changed != null) {
                Changed(this);
            }
        }

        /// <summary>
        /// Returns null while no skill list has arrived, so callers must check for it. The result
        /// is a lazy Select, so the profile lookups inside it run each time it is enumerated and
        /// reflect the profile at that moment.
        /// </summary>
        public IEnumerable<SkillState> GetSkillStates(Model dataModel, Profile profile)
        {
            if (_skills == null) {
                Log.Warning(
                        "qqq {0} for '{1}' has no skill list",
                        GetType().Name,
                        skin);
                return null;
            }

            Rarity skinRarity;
            CharacterSkin charSkin;
            if (dataModel.Skins.TryGetValue(skin, out charSkin)) {
                skinRarity = charSkin.Rarity;
            } else {
                skinRarity = Rarity.R1;
            }

            return _skills.Select(skillId => {
                int maxLevel, level;
                SkillState skillState;
                // A skill in the profile is capped at the lower of its own MaxLevel and the rarity
                // cap, and its level is clamped under that cap. For example, MaxLevel 10, rarity
                // cap 5 and Level 7 give level 5 of 5. A skill absent from the profile gets level
                // 1 with the rarity cap.
                if (profile.Skills.TryGetValue(skillId, out skillState)) {
                    maxLevel = Mathf.Min(
                            skillState.MaxLevel,
                            skinRarity.GetMaxLevel());
                    level = Mathf.Min(skillState.Level, maxLevel);
                } else {
                    maxLevel = skinRarity.GetMaxLevel();
                    level = 1;
                }
                return new SkillState(skillId, level, maxLevel);
            });
        }
    }

    private readonly ServerConnection _connection;
    private readonly ResponseProcessor _responseProcessor;
    private readonly Dictionary<string, Entry> _entries;

    public SkinRepository(
            ServerConnection connection,
            ResponseProcessor responseProcessor)
    {
        _connection = connection;
        _entries = new Dictionary<string, Entry>();

        _responseProcessor = responseProcessor;
        _responseProcessor.AddHandler<MessageType>(
                SkillsConstants.moduleId,
                MessageType.SkinInfoResponse,
                HandleSkinInfoResponse);
    }

    public void Dispose() {
        _responseProcessor.RemoveHandler<MessageType>(
                SkillsConstants.moduleId,
                MessageType.SkinInfoResponse,
                HandleSkinInfoResponse);
    }

    private void HandleSkinInfoResponse(MessageRegistry.Message message) {
        var body = message.body as SkinInfoResponse;
        if (body == null) {
            this.LogError(
                    "Unexpected response of type {0}!",
                    message.messageType);
            return;
        }
        var skin = body.SkinId;
        Entry entry;
        // A response for a skin that was never requested still adds an entry, which also keeps a
        // later Get from sending a request for it.
        if (!_entries.TryGetValue(skin, out entry)) {
            entry = AddEntry(skin);
        }
        entry.Update(body.Skills);
    }

    public Entry Get(string skinId)
    {
        Entry entry;
        // Only the first Get for an id sends a request. AddEntry's Dictionary.Add cannot hit a
        // duplicate key here because the lookup just missed.
        if (!_entries.TryGetValue(skinId, out entry)) {
            entry = AddEntry(skinId);
            var request = new TaltaDor.Skills.SkinInfoRequest(entry.skin);
            _connection.SendServerMessageAsync(request);
        }
        return entry;
    }

    private Entry AddEntry(string skinId)
    {
        var entry = new Entry(skinId);
        _entries.Add(entry.skin, entry);
        return entry;
    }
}
