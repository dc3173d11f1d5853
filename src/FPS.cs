/*
 * Measures frame rate over windows of unscaled real time and can draw it as colored on-screen
 * text. Update counts frames. Once updateInterval seconds pass, it computes fps, refreshes the
 * label and color while display is on, and adds the reading to the min, max and total of a session
 * opened by StartSampling and closed by StopSampling. OnGUI only draws what Update last prepared.
 */
using UnityEngine;

public class FPS : Singleton<FPS> {
  public float updateInterval = 0.5F;
  private readonly float _fontScale = 0.075f;

  public float Current {
    get {
      return fps;
    }
  }

  private float fps;
  private int frames = 0;
  private float lastInterval = 0;

  private Color _currentColor;
  private string _currentText;
  private GUIStyle _textStyle;

  private bool _started = false;
  private bool _display = false;

  void Start() {
    _currentColor = Color.white;
    _currentText = "0 FPS";
    lastInterval = Time.realtimeSinceStartup;
    _started = true;
    _display = AppConfig.enableFPS;
  }

  // Toggles Display. If FPS class has not been Started yet, it will
  // enable it, assuming that the user wants to enable the monitor when it is toggled.
  public void Toggle() {
    // Before Start has run this always yields true. After that it flips the current state.
    _display = !_started || !_display;
  }
  
  void OnApplicationPause(bool paused){
    if (!paused){
      // Restarting the window on resume keeps the paused time out of the next reading.
      lastInterval = Time.realtimeSinceStartup;
      frames = 0;
    }
  }

  private bool capturingInGameFPS = false;
  private int captureMessageIndex = 0;
  private int numberFPSSamples = 0;
  private float minimumInGameFPS = 0.0f;
  private float totalInGameFPS = 0.0f;
  private float maximumInGameFPS = 0.0f;

  // Update is called once per frame
  void Update() {
    ++frames;
    float time = Time.realtimeSinceStartup;
    if (time > lastInterval + updateInterval) {
      // For example, 31 frames over 0.52 s gives about 59.6 fps.
      fps = frames / (time - lastInterval);
      frames = 0;

      lastInterval = time;

      if (_display) {
        _currentText = string.Format("{0:F2} FPS", fps);

        if (fps >= 30.0f) {
          // At 45 fps partial is 0.5, halfway from yellow to green. Color.Lerp clamps, so 60 fps
          // and above is pure green.
          float partial = (fps - 30.0f) / 30.0f;
          _currentColor = Color.Lerp(Color.yellow, Color.green, partial);
        }

        if (fps < 30.0f) {
          float partial = fps / 30.0f;
          _currentColor = Color.Lerp(Color.red, Color.yellow, partial);
        }
      }

      if (capturingInGameFPS) {
        if (fps < minimumInGameFPS) {
          minimumInGameFPS = fps;
        }
        if (fps > maximumInGameFPS) {
          maximumInGameFPS = fps;
        }
        ++numberFPSSamples;
        totalInGameFPS += fps;
      }
    }
  }

  private void OnGUI() {
    if (!_display) {
      return;
    }

    if (null == _textStyle) {
      _textStyle = new GUIStyle(GUI.skin.label);
      // The font size is 7.5% of screen height and is fixed when the style is first built.
      _textStyle.fontSize = (int)(Screen.height * _fontScale);
      _textStyle.wordWrap = false;
      _textStyle.alignment = TextAnchor.UpperLeft;
    }

    Color oldColor = GUI.color;
    GUILayout.BeginVertical(GUI.skin.box);
    GUI.color = _currentColor;
    GUILayout.Label(_currentText, _textStyle, GUILayout.ExpandWidth(true));
    GUI.color = oldColor;
    GUILayout.EndVertical();
  }

  // Cool Debug Stuff
  public void StartSampling() {
    if (capturingInGameFPS) {
            return;
    }
    capturingInGameFPS = true;
    captureMessageIndex = 0;
    ResetInGameFPSStats();
  }

  public void StopSampling() {
    ReportInGameFPSStats();
    capturingInGameFPS = false;
  }

  private void ReportInGameFPSStats() {
    if (numberFPSSamples <= 0) {
      return;
    }
    ResetInGameFPSStats();
    captureMessageIndex++;
  }

  private void ResetInGameFPSStats() {
    numberFPSSamples = 0;
    // Min starts at MaxValue and max at MinValue, so the first sample sets both.
    minimumInGameFPS = float.MaxValue;
    totalInGameFPS = 0.0f;
    maximumInGameFPS = float.MinValue;
  }
}
