/*
 * One spinner tile in the selection strip. Awake puts it in the locked look with the chosen marker
 * off, and Init then stores the SpinnerInfo, sets it locked or unlocked and loads its sprite. A
 * click only plays a sound and raises OnSpinnerClicked with the SpinnerInfo, leaving the selection
 * logic to the listener. Unlock switches the tile to the unlocked look with a short scale pulse.
 */
using System;
using Assets.Scripts.Audio;
using Assets.Scripts.Settings;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Menu.Spinners
{
    public class SpinnerSettingsVisualizer : MonoBehaviour
    {
        [SerializeField]
        private Image _spinnerImage;
        [SerializeField]
        private GameObject _enabledObject;
        [SerializeField]
        private GameObject _disabledObject;
        [SerializeField]
        private GameObject _chosenObject;
        [SerializeField]
        private Button _chooseSpinnerButton;

        public event EventHandler<SpinnerInfo> OnSpinnerClicked;

        public SpinnerInfo SpinnerInfo { get; private set; }
        /// <summary>
        /// Read by the strip to decide whether an unowned spinner shows a price or LOCKED.
        /// </summary>
        public bool Unlocked { get; private set; }
        
        private void Awake()
        {
            SetChosen(false);
            _enabledObject.SetActive(false);
            _disabledObject.SetActive(true);
            _chooseSpinnerButton.onClick.AddListener(ChooseSpinnerClick);
        }


        public void Init(SpinnerInfo spinnerInfo, bool unlocked)
        {
            SpinnerInfo = spinnerInfo;
            Unlocked = unlocked;
            _enabledObject.SetActive(unlocked);
            _disabledObject.SetActive(!unlocked);
            // The sprite is loaded from a Resources folder at "Spinner/" plus the info's
            // SpriteName.
            _spinnerImage.sprite = Resources.Load<Sprite>("Spinner/" + spinnerInfo.SpriteName);
        }

        public void SetChosen(bool chosen)
        {
            _chosenObject.SetActive(chosen);
        }

        private void ChooseSpinnerClick()
        {
            AudioManager.Instance.PlaySound(SoundType.Button);
            OnSpinnerClicked?.Invoke(this, SpinnerInfo);
        }

        public void Unlock()
        {
            Unlocked = true;
            _enabledObject.SetActive(true);
            _disabledObject.SetActive(false);
            // Grows the image to 1.15 over 0.3 seconds, then shrinks it back to 1 over 0.15
            // seconds.
            DOTween.To(() => _spinnerImage.transform.localScale, s => _spinnerImage.transform.localScale = s, Vector3.one * 1.15f, 0.3f)
                .OnComplete(() =>
                {
                    DOTween.To(() => _spinnerImage.transform.localScale, s => _spinnerImage.transform.localScale = s, Vector3.one, 0.15f);
                });

        }
    }
}
