/*
 * Runs the round loop. A round opens with a swipe budget, and each swipe adds speed to the
 * spinner. The last swipe stops swipe input, and when the spinner stops the player is awarded
 * coins and the rewards view opens. Closing that view resets the spinner and starts the next
 * round. Each handler is subscribed on entering its stage and removed when it fires, so the
 * per-round events never stack. While the settings menu is open, swipes are ignored. The back
 * button closes whichever popup is shown before it offers to exit.
 */
using System;
using Assets.Scripts.Advertisement;
using Assets.Scripts.Audio;
using Assets.Scripts.Game;
using Assets.Scripts.GameCenter;
using Assets.Scripts.Leaderboard;
using Assets.Scripts.Rewards;
using Assets.Scripts.Rotation;
using Assets.Scripts.Touches;
using Assets.Scripts.Wallet;
using UnityEngine;

namespace Assets.Scripts
{
    public class GameController : MonoBehaviour
    {
        [SerializeField] private TouchController _touchController;
        [SerializeField] private SpinnerController _spinnerController;
        [SerializeField] private GameSettings _gameSettings;
        [SerializeField] private MovesController _movesController;
        [SerializeField] private CoinsVisualizer _coinsVisualizer;
        [SerializeField] private RewardsController _rewardsController;
        [SerializeField] private MenuVisualizer _menuVisualizer;
        [SerializeField] private GameObject _tutorialGameObject;
        [SerializeField] private ExitConfirmPopup _exitConfirmPopup;
        [SerializeField] private CoinsRewardsPopup _coinsRewardsPopup;
        /// <summary>
        /// True while the settings menu is open; OnSwipe drops swipes while it is set.
        /// </summary>
        private bool _inputLocked;

        /// <summary>
        /// Makes only the first swipe of a round hide the menus; StartGame clears it.
        /// </summary>
        private bool _firstSwipeMade;

        private void Start()
        {
            _spinnerController.Init(_gameSettings);
            _coinsVisualizer.UpdateVisual(PlayerProgress.Instance.CoinsCount);
            _menuVisualizer.Init(_gameSettings);
            // StartGame adds OnMovesEnd and OnSwipe. OnRewardsClosed calls it again only after
            // OnMovesEnd has removed both, so each is subscribed once per round.
            StartGame();
            _menuVisualizer.OnSettingsOpened += OnSettingsOpened;
            _menuVisualizer.OnBeginSettingsClosing += OnBeginSettingsClosing;
            _menuVisualizer.OnSettingsClosed += OnSettingsClosed;
            _menuVisualizer.OnSomethingBought += (sender, args) => { _coinsVisualizer.UpdateVisual(PlayerProgress.Instance.CoinsCount); };
            _menuVisualizer.OnSpinnerChanged += (sender, args) => { _spinnerController.UpdateVisual(); };
            _menuVisualizer.OnSwipesCountChanged += (sender, args) => { _movesController.InitMoves(_gameSettings.TryNumber); };
            _touchController.OnBackButton += OnBackButtonClicked;
        }

        private void StartGame()
        {
            _movesController.InitMoves(_gameSettings.TryNumber);
            _movesController.Hide();
            _movesController.OnMovesEnd += OnMovesEnd;

            _touchController.OnSwipe += OnSwipe;
            _firstSwipeMade = false;
            _menuVisualizer.ShowAllMenu();
            _tutorialGameObject.SetActive(true);
        }

        private void OnMovesEnd(object sender, EventArgs e)
        {
            // With OnSwipe removed, swipes made while the spinner is still turning add no speed,
            // and the spinner runs down on its own.
            _movesController.OnMovesEnd -= OnMovesEnd;
            _touchController.OnSwipe -= OnSwipe;
            _spinnerController.OnSpinnerStopped += OnSpinnerStopped;
            _tutorialGameObject.SetActive(false);
        }

        private void OnSpinnerStopped(object sender, EventArgs e)
        {
            _spinnerController.OnSpinnerStopped -= OnSpinnerStopped;
            int spinsCount = _spinnerController.SpinsCount;
            int multiplayer = _spinnerController.Multiplayer;
            // Coins are full turns times the multiplier: for example, 450 turns at multiplier 2
            // gives 900 coins.
            int coinsCount = spinsCount*multiplayer;
            
            PlayerProgress.Instance.AddCoins(coinsCount);
            // The leaderboard gets the running total of earned coins, not this round's award, and
            // only for a signed-in user.
            if(GameCenterManager.Instance.IsUserAuthenticated())
                LeaderboardManager.Instance.SendScores(PlayerProgress.Instance.TotalEarnedCoins);
            _rewardsController.Show(spinsCount, multiplayer, coinsCount, _coinsVisualizer.Coins);
            _rewardsController.OnClose += OnRewardsClosed;
        }

        private void OnRewardsClosed(object sender, EventArgs e)
        {
            _rewardsController.OnClose -= OnRewardsClosed;
            _coinsVisualizer.UpdateVisual(PlayerProgress.Instance.CoinsCount);
            _spinnerController.Reset();
            StartGame();
        }

        private void OnSwipe(object sender, SwipeInfo e)
        {
            if (_inputLocked)
                return;
            _movesController.SpendMove();
            _movesController.Show();
            RotationDirection rotation = TouchesUtils.GetRotationFromSwipe(e);
            int maxDistanceForSwipe = TouchesUtils.MaxDistanceForSwipe(e);
            // Slow swipes lose speed: with MinSwipeTime 0.1, a 0.2 s swipe gets a factor of
            // 0.1/0.2 = 0.5. The distance ratio is capped at 1, and the result is raised to at
            // least MinSpeed.
            float speed = (_gameSettings.MinSwipeTime/Mathf.Max(e.Time, _gameSettings.MinSwipeTime))
                          *Mathf.Min(1f, e.Distance/maxDistanceForSwipe)*_gameSettings.Speed;
            speed = Math.Max(_gameSettings.MinSpeed, speed);
            _spinnerController.AddSpeed(speed, rotation);
            if (!_firstSwipeMade)
            {
                _menuVisualizer.HideAllMenu();
                _firstSwipeMade = true;
            }
        }

        private void OnBackButtonClicked(object sender, EventArgs e)
        {
            // Checks run in priority order: an open exit prompt is closed, open rewards are
            // collected, and an open coins popup is hidden. Only when none of these is shown does
            // the exit prompt open.
            if (_exitConfirmPopup.IsPopupShown)
            {
                _exitConfirmPopup.HidePopup();
                return;
            }
            if (_rewardsController.IsPopupShown)
            {
                _rewardsController.CollectRewards();
                return;
            }
            if (_coinsRewardsPopup.IsPopupShown)
            {
                _coinsRewardsPopup.HidePopup();
                return;
            }
            AudioManager.Instance.PlaySound(SoundType.Button);
            _exitConfirmPopup.ShowPopup();
        }

        private void OnBeginSettingsClosing(object sender, EventArgs e)
        {
            // The coin text fades to grey as the menu starts closing; OnSettingsOpened turns it
            // back to white.
            _coinsVisualizer.SetColor(new Color(80/255.0f, 80/255.0f, 80/255.0f, 1));
        }

        private void OnSettingsClosed(object sender, EventArgs e)
        {
            _inputLocked = false;
            _tutorialGameObject.SetActive(true);
        }

        private void OnSettingsOpened(object sender, EventArgs e)
        {
            _inputLocked = true;
            _coinsVisualizer.SetColor(Color.white);
            _tutorialGameObject.SetActive(false);
        }
    }
}
