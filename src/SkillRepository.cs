/*
 * Caches, per skill id, the list of strings that the server sends in SkillInfoResponse messages.
 * Get returns the cached Entry at once. On the first call for an id, Get creates an empty entry
 * and sends a SkillInfoRequest. The handler registered in the constructor later fills that entry
 * and raises its Changed event, and Dispose unregisters the handler.
 */
using System.Collections.Generic;
using TaltaDor.Skills;

public class SkillRepository : System.IDisposable
{
    public class Entry
    {
        public event System.Action<Entry> Changed;

        public readonly string skill;
        private List<string> _suits;

        public Entry(string skill)
        {
            this.skill = skill;
        }

        /// <summary>
        /// Null until the first response for this skill arrives, so callers reading it right after
        /// Get should listen to Changed instead.
        /// </summary>
        public IEnumerable<string> Suits { get { return _suits; } }
        /// <summary>
        /// Stores the given list reference without copying it, then notifies subscribers, so a
        /// repeated response replaces the list and fires Changed again.
        /// </summary>
        internal void Update(List<string> suits)
        {
            _suits = suits;
            if (Changed != null) {
                Changed(this);
            }
        }
    }

    private readonly ServerConnection _connection;
    private readonly ResponseProcessor _responseProcessor;
    private readonly Dictionary<string, Entry> _entries;
    public SkillRepository(
            ServerConnection connection,
            ResponseProcessor responseProcessor)
    {
        _connection = connection;
        _entries = new Dictionary<string, Entry>();

        _responseProcessor = responseProcessor;
        _responseProcessor.AddHandler<MessageType>(
                SkillsConstants.moduleId,
                MessageType.SkillInfoResponse,
                HandleSkillInfoResponse);
    }

    public void Dispose() {
        _responseProcessor.RemoveHandler<MessageType>(
                SkillsConstants.moduleId,
                MessageType.SkillInfoResponse,
                HandleSkillInfoResponse);
    }

    /// <summary>
    /// A response for an id that was never requested still creates an entry, so a later Get for
    /// that id returns it without sending a request.
    /// </summary>
    private void HandleSkillInfoResponse(MessageRegistry.Message message) {
        var body = message.body as SkillInfoResponse;
        if (body == null) {
            this.LogError(
                    "Unexpected response of type {0}!",
                    message.messageType);
            return;
        }
        var skill = body.SkillId;
        Entry entry;
        if (!_entries.TryGetValue(skill, out entry)) {
            entry = AddEntry(skill);
        }
        entry.Update(body.Skins);
    }

    public Entry Get(string skillId)
    {
        Entry entry;
        // Only a miss sends a request; repeated Get calls for an id whose response is still
        // pending return the same empty entry without resending.
        if (!_entries.TryGetValue(skillId, out entry)) {
            entry = AddEntry(skillId);
            var request = new TaltaDor.Skills.SkillInfoRequest(entry.skill);
            _connection.SendServerMessageAsync(request);
        }
        return entry;
    }

    private Entry AddEntry(string skillId)
    {
        var entry = new Entry(skillId);
        _entries.Add(entry.skill, entry);
        return entry;
    }
}
