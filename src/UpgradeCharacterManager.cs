/*
 * Sends prestige and transcend requests for a character to the lobby server and routes each reply
 * to the caller's callbacks. Prestige callbacks wait in shared static lists, and one static
 * handler passes the next prestige response to all of them before clearing the lists. Transcend
 * uses a separate handler for each call that removes itself after the first reply.
 * TranscendImminent fires before the request is sent. HeroTranscended fires after every reply,
 * success or failure. On success, the old character id is swapped for the returned one in both
 * cached squads.
 */
using UnityEngine;
using System;
using TaltaDor.Prestige;

using System.Collections.Generic;

public class UpgradeCharacterManager
{
    /// <summary>
    /// These lists hold the callbacks of every PrestigeCharacter call made since the last response.
    /// Both lists grow together and are emptied by OnPrestigeResponse.
    /// </summary>
    private static List<Action<PrestigeResponse>> onPrestigeSuccessCallbacks = new List<Action<PrestigeResponse>>();
    private static List<Action<string>> onPrestigeFailCallbacks = new List<Action<string>>();
    
    /// <summary>
    /// Because each event starts with a no-op handler, it has a subscriber even when nothing else
    /// subscribes.
    /// </summary>
    public static event HeroTranscendedDelegate HeroTranscended = (o, n) => { return; };
    public static event TranscendImminentDelegate TranscendImminent = (o) => { return; };

    public delegate void HeroTranscendedDelegate(TaltaDor.DataModel.CharacterId oldCharacterId, TranscendResponse response);
    public delegate void TranscendImminentDelegate(TaltaDor.DataModel.CharacterId characterId);

    public static void PrestigeCharacter(TaltaDor.DataModel.CharacterId characterId, Action<PrestigeResponse> onSuccess, Action<string> onFail)
    {
        // Null callbacks are still added here; OnPrestigeResponse skips null entries when it
        // invokes them.
        onPrestigeSuccessCallbacks.Add(onSuccess);
        onPrestigeFailCallbacks.Add(onFail);

        // The handler is registered before the request is sent so the reply cannot arrive unhandled,
        // once: the one an earlier call added is taken off first.
        Singleton<SessionManager>.Instance.lobbyResponseProcessor.RemoveHandler(prestigeConstants.moduleId, MessageType.PrestigeResponse, OnPrestigeResponse);
        Singleton<SessionManager>.Instance.lobbyResponseProcessor.AddHandler(prestigeConstants.moduleId, MessageType.PrestigeResponse, OnPrestigeResponse);
        Singleton<SessionManager>.Instance.LobbyServerConnection.SendServerMessageAsync(new PrestigeRequest(characterId));
    }

    public static void TranscendCharacter(TaltaDor.DataModel.CharacterId characterId, Action<TranscendResponse> onSuccess, Action<string> onFail)
    {
        // The event is raised before the handler is registered and the request sent, so
        // subscribers hear of the transcend before any reply.
        if(TranscendImminent != null)
        {
            TranscendImminent(characterId);
        }

        // The lambda captures this call's id and callbacks, unlike prestige, which uses the shared
        // lists; it takes itself off on the first response, so it runs once.
        ResponseProcessor.Handler handler = null;
        handler = m =>
            {
                Singleton<SessionManager>.Instance.lobbyResponseProcessor.RemoveHandler(prestigeConstants.moduleId, MessageType.transcendResponse, handler);
                TranscendResponse response = m.body as TranscendResponse;

                if (response.Success)
                {
                    Log.Warning("Transcend succesed: no data");

                    // The same old id is replaced with the returned character's id in both the
                    // event squad and the story squad.
                    SquadCacher.ReplaceHero(SquadCacher.SquadId.EventSquad, characterId, response.UpdateCharacter.CharacterId);
                    SquadCacher.ReplaceHero(SquadCacher.SquadId.StorySquad, characterId, response.UpdateCharacter.CharacterId);

                    if (onSuccess != null)
                    {
                        onSuccess(response);
                    }
                }
                else
                {
                    Log.Warning(string.Format("Transcend fail: {0}", response.Error));

                    if (onFail != null)
                    {
                        onFail(response.Error);
                    }
                }

                // The event is raised after either branch, with the old id captured by this call.
                // Listeners therefore also learn of failures and must read Success themselves.
                if(HeroTranscended != null)
                {
                    HeroTranscended(characterId, response);
                }
            };
        Singleton<SessionManager>.Instance.lobbyResponseProcessor.AddHandler(prestigeConstants.moduleId, MessageType.transcendResponse, handler);
        Singleton<SessionManager>.Instance.LobbyServerConnection.SendServerMessageAsync(new TranscendRequest(characterId));
    }

    static void OnPrestigeResponse(MessageRegistry.Message m)
    {
        PrestigeResponse response = m.body as PrestigeResponse;
        if (response.Success)
        {
            Log.Warning(string.Format("Prestige succesed: {0}", response.UpdateCharacter.CharacterId));

            // Every callback queued since the last response gets this same response, whichever
            // request queued it.
            foreach (Action<PrestigeResponse> onSuccess in onPrestigeSuccessCallbacks)
            {
                if (onSuccess != null)
                {
                    onSuccess(response);
                }
            }
        }
        else
        {
            Log.Warning(string.Format("Prestige fail: {0}", response.Error));

            foreach (Action<string> onFail in onPrestigeFailCallbacks)
            {
                if (onFail != null)
                {
                    onFail(response.Error);
                }
            }
        }

        // Clearing both lists after dispatch leaves them empty for the next request. The handler
        // stays registered until the next PrestigeCharacter call removes and re-adds it.
        onPrestigeSuccessCallbacks.Clear();
        onPrestigeFailCallbacks.Clear();
    }
}
