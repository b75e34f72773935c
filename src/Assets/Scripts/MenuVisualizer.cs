/*
 * Runs the slide-up upgrades panel and passes its tabs' events on to outside listeners. Init gives
 * GameSettings to each tab and subscribes to their purchase events. Every purchase redraws all
 * tabs through AllReset and raises OnSomethingBought. Show and Hide fade a dimming overlay and
 * move the panel 250 units with DOTween. They are guarded by _animationInProgress, so only one
 * runs at a time, and they raise the opening and closing events. ShowAllMenu and HideAllMenu move
 * the whole menu 300 units and wait their turn through _globalTweener.
 */
#region using

using System;
using System.Collections;
using Assets.Scripts.Advertisement;
using Assets.Scripts.Audio;
using Assets.Scripts.Game;
using Assets.Scripts.Menu;
using Assets.Scripts.Menu.Friction;
using Assets.Scripts.Menu.Spinners;
using Assets.Scripts.Menu.Speed;
using Assets.Scripts.Util;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Assets.Scripts {

	public class MenuVisualizer : MonoBehaviour {
		[Header("Objects"), SerializeField]
		private Image _fading;
		[SerializeField] private Transform _panel;
		[SerializeField] private RewardedAdPanel _rewardedAdPanel;
		[SerializeField] private Text _bottomPanelLabel;

		[Header("Buttons"), SerializeField]
		private Button _openSettingsButton;
		[SerializeField] private Toggle[] _openSettingsToggles;

		[SerializeField] private Button _closeSettingsButton;
		[SerializeField] private Button _fadingButton;

		[Header("Tabs"), SerializeField]
		private SpinnerSettings _spinnerSettings;
		[SerializeField] private SpeedSettings _speedSettings;
		[SerializeField] private FrictionSettings _frictionSettings;
		[SerializeField] private SwipesCountSettings _spinsCountSettings;
		[SerializeField] private SettingsMenu _settings;

		[Header("Ad"), SerializeField]
		private CoinsRewardsPopup _coinsRewardsPopup;
		
		/// <summary>
		/// _animationInProgress blocks Show and Hide while a panel tween runs. _panelShown tells
		/// the tab toggles whether a change should open the panel.
		/// </summary>
		private bool _animationInProgress;
		private bool _panelShown;
		/// <summary>
		/// This is non-null while a whole-menu slide runs, and both coroutines wait for it to clear
		/// before starting their own slide.
		/// </summary>
		private Tweener _globalTweener;

		public event EventHandler OnSettingsOpened;
		public event EventHandler OnBeginSettingsClosing;
		public event EventHandler OnSettingsClosed;
		public event EventHandler OnSomethingBought;

		public event EventHandler OnSpinnerChanged;
		public event EventHandler OnSwipesCountChanged;

		private void Awake() {
			_openSettingsButton.onClick.AddListener(Show);
			// The first tab is switched on before the listeners exist, so this does not open the
			// panel.
			_openSettingsToggles[0].isOn = true;
			foreach ( Toggle toggle in _openSettingsToggles ) {
				toggle.onValueChanged.AddListener((bool value) => OnToggleValueChanged(value));
			}
			_closeSettingsButton.onClick.AddListener(Hide);
			_fadingButton.onClick.AddListener(Hide);

			_openSettingsButton.gameObject.SetActive(true);
			foreach ( Toggle openSettingsToggle in _openSettingsToggles ) {
				openSettingsToggle.interactable = true;
			}
			_closeSettingsButton.gameObject.SetActive(false);
			_fadingButton.interactable = false;
		}

		private void Show() {
			// A click during either animation is ignored, not queued, so moves stay paired: each
			// +250 from Show is undone by exactly one -250 from Hide.
			if ( _animationInProgress ) {
				return;
			}

			AudioManager.Instance.PlaySound(SoundType.Popup);
			_animationInProgress = true;
			_panelShown = true;

			// The tabs are redrawn before opening, so their prices and buttons match the current
			// coin balance.
			AllReset();
			SettingsOpened();

			_openSettingsButton.gameObject.SetActive(false);
			_closeSettingsButton.gameObject.SetActive(false);
			_fadingButton.interactable = false;

			Color color = _fading.color;
			color.a = 0f;
			_fading.color = color;
			_fading.gameObject.SetActive(true);
			color.a = 0.7f;
			DOTween.To(() => _fading.color, (Color c) => _fading.color = c, color, 0.3f);

			// SetRelative turns the end value into an offset, so the panel rises 250 units from
			// where it is. The OnComplete callback clears the flag and only then enables the close
			// controls.
			DOTween.To(() => _panel.localPosition, (Vector3 p) => _panel.localPosition = p, Vector3.up * 250f, 0.3f)
				.SetRelative()
				.OnComplete(() => {
					_animationInProgress = false;
					_closeSettingsButton.gameObject.SetActive(true);
					_fadingButton.interactable = true;
				});

			_rewardedAdPanel.Show();
			SetBottomPanelText("CLICK TO CLOSE PANEL");
		}

		private void SettingsOpened() {
			EventHandler handler = OnSettingsOpened;
			if ( handler != null )
				handler(this, EventArgs.Empty);
		}

		private void Hide() {
			if ( _animationInProgress ) {
				return;
			}
			AudioManager.Instance.PlaySound(SoundType.Popup);

			_panelShown = false;
			_animationInProgress = true;

			BeginSettingsClosing();

			_openSettingsButton.gameObject.SetActive(false);
			_closeSettingsButton.gameObject.SetActive(false);
			_fadingButton.interactable = false;

			Color color = _fading.color;
			color.a = 0.7f;
			_fading.color = color;
			color.a = 0f;
			DOTween.To(() => _fading.color, (Color c) => _fading.color = c, color, 0.3f);

			DOTween.To(() => _panel.localPosition, (Vector3 p) => _panel.localPosition = p, Vector3.down * 250f, 0.3f)
				.SetRelative().OnComplete(() => {
					// SettingsClosed fires only after the slide ends, while OnBeginSettingsClosing
					// fired at its start.
					_fading.gameObject.SetActive(false);
					_animationInProgress = false;
					_openSettingsButton.gameObject.SetActive(true);

					SettingsClosed();
				});

			_rewardedAdPanel.Hide();
			SetBottomPanelText("CLICK TO OPEN PANEL");
		}

		private void BeginSettingsClosing() {
			EventHandler handler = OnBeginSettingsClosing;
			if ( handler != null )
				handler(this, EventArgs.Empty);
		}

		private void SettingsClosed() {
			EventHandler handler = OnSettingsClosed;
			if ( handler != null )
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Fades the label out over 0.2 s, swaps the text, then fades it back in over 0.1 s. The
		/// colour is captured at call time, and alpha always ends at 1.
		/// </summary>
		private void SetBottomPanelText(string text) {
			Color old = _bottomPanelLabel.color;
			DOTween.To(() => _bottomPanelLabel.color, x => _bottomPanelLabel.color = x,
			           new Color(old.r, old.g, old.b, 0), 0.2f).OnComplete(() => {
				_bottomPanelLabel.text = text;
				DOTween.To(() => _bottomPanelLabel.color, x => _bottomPanelLabel.color = x,
				           new Color(old.r, old.g, old.b, 1), 0.1f);
			});
		}

		public void Init(GameSettings settings) {
			// The spinner tab gets only the spinner list. The speed and friction tabs share this
			// GameSettings instance and write their upgrades into it.
			_spinnerSettings.Init(settings.GetSpinners());
			_spinnerSettings.OnSpinnerBought += OnSpinnerBought;
			_spinnerSettings.OnSpinnerChanged += SpinnerChanged;

			_speedSettings.Init(settings);
			_speedSettings.OnSpeedUpgraded += OnSpeedUpgraded;

			_frictionSettings.Init(settings);
			_frictionSettings.OnFrictionUpgraded += OnFrictionUpgraded;

			_spinsCountSettings.Init(settings);
			_spinsCountSettings.OnSwipesCountIncreased += OnSwipesCountIncreased;
			
			// Each call adds these handlers again, so a second Init would make every event run its
			// handler twice.
			_settings.Init();

			_rewardedAdPanel.OnVideoWatched += OnRewardedVideoWatched;
			_coinsRewardsPopup.OnPopupClosed += OnRewardsPopupClosed;
		}

		private void AllReset() {
			_spinnerSettings.Reset();
			_speedSettings.Reset();
			_frictionSettings.Reset();
			_spinsCountSettings.Reset();
		}

		private void OnRewardedVideoWatched(object sender, EventArgs e) {
			_coinsRewardsPopup.ShowPopup();
		}

		/// <summary>
		/// Closing the rewards popup is handled like a purchase: the tabs are redrawn and
		/// OnSomethingBought fires.
		/// </summary>
		private void OnRewardsPopupClosed(object sender, EventArgs e) {
			AllReset();
			EventHandler handler = OnSomethingBought;
			if ( handler != null )
				handler(this, EventArgs.Empty);
		}

		private void OnSwipesCountIncreased(object sender, EventArgs e) {
			AllReset();
			EventHandler handler = OnSomethingBought;
			if ( handler != null )
				handler(this, EventArgs.Empty);
			// Swipe purchases also raise OnSwipesCountChanged, after OnSomethingBought.
			handler = OnSwipesCountChanged;
			if ( handler != null )
				handler(this, EventArgs.Empty);
		}

		private void OnFrictionUpgraded(object sender, EventArgs e) {
			AllReset();
			EventHandler handler = OnSomethingBought;
			if ( handler != null )
				handler(this, EventArgs.Empty);
		}

		private void OnSpeedUpgraded(object sender, EventArgs e) {
			AllReset();
			EventHandler handler = OnSomethingBought;
			if ( handler != null )
				handler(this, EventArgs.Empty);
		}

		private void OnSpinnerBought(object sender, EventArgs e) {
			AllReset();
			EventHandler handler = OnSomethingBought;
			if ( handler != null )
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Choosing a spinner redraws nothing; only OnSpinnerChanged is passed on.
		/// </summary>
		private void SpinnerChanged(object sender, EventArgs e) {
			EventHandler handler = OnSpinnerChanged;
			if ( handler != null )
				handler(this, EventArgs.Empty);
		}

		private void OnToggleValueChanged(bool value) {
			AudioManager.Instance.PlaySound(SoundType.Button);
			// Any toggle change opens the panel when it is closed; while it is open, switching
			// tabs only plays the sound.
			if ( !_panelShown ) {
				Show();
			}
		}

		public void ShowAllMenu() {
			AllReset();
			StartCoroutine(WaitForGlobalShowing());
		}

		/// <summary>
		/// Yields each frame until any running whole-menu slide clears _globalTweener, then claims
		/// it for a 300-unit upward move that releases it on completion.
		/// </summary>
		private IEnumerator WaitForGlobalShowing() {
			while ( _globalTweener != null ) {
				yield return null;
			}
			_globalTweener = DOTween.To(() => transform.localPosition, (Vector3 p) => transform.localPosition = p, Vector3.up * 300f, 0.3f)
				.SetRelative()
				.OnComplete(() => {
					_globalTweener = null;
				});
		}

		public void HideAllMenu() {
			StartCoroutine(WaitForGlobalHiding());
		}

		/// <summary>
		/// Mirrors WaitForGlobalShowing with a 300-unit downward move, so a show followed by a hide
		/// puts the menu back where it started.
		/// </summary>
		private IEnumerator WaitForGlobalHiding() {
			while ( _globalTweener != null ) {
				yield return null;
			}
			_globalTweener = DOTween.To(() => transform.localPosition, (Vector3 p) => transform.localPosition = p, Vector3.down * 300f, 0.3f)
				.SetRelative().OnComplete(() => {
					_globalTweener = null;
				});
		}
	}
}
