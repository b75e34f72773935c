/*
 * Runs startup setup in Awake: it initializes tweening, saved progress, audio and ads. It also
 * caps the frame rate at 45, the rate SpinnerController's step is scaled to, and turns multi-touch
 * off.
 */
using Assets.Scripts.Advertisement;
using Assets.Scripts.Audio;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts
{
    public class InitAll : MonoBehaviour
    {
        void Awake()
        {
            DOTween.Init();
            PlayerProgress.Instance.Init();
            Application.targetFrameRate = 45;
            Input.multiTouchEnabled = false;
            AudioManager.Instance.Initialize();
            AdvertisementManager.Instance.Initialize();
        }
    }
}
