/*
 * Switches between an on icon and an off icon whenever the sibling Toggle changes value.
 */
namespace Assets.Scripts.Util
{
    using UnityEngine;
    using UnityEngine.UI;

    [RequireComponent(typeof(Toggle))]
    public class ToggleWithIcons : MonoBehaviour
    {
        [SerializeField]
        private GameObject _onIcon;

        [SerializeField]
        private GameObject _offIcon;

        private Toggle _toggle;

        private void Awake()
        {
            _toggle = this.GetComponent<Toggle>();
            // The listener is added in Awake, so the icons only follow later changes. The initial
            // state shows only after a value change or a direct ChangeState call.
            _toggle.onValueChanged.AddListener(ChangeState);
        }

        public void ChangeState(bool isOn)
        {
            _onIcon.SetActive(isOn);
            _offIcon.SetActive(!isOn);
        }
    }
}
