/*
 * Keeps the player's coin balance, lifetime coin total, best spin count, selected spinner, upgrade
 * levels and owned spinner ids in Unity PlayerPrefs. Scalar values are read from PlayerPrefs on
 * every get and saved at once on every set, with the zero-valued fields as defaults for missing
 * keys. Owned spinners instead live in an in-memory list that Init fills from a stored JSON array
 * and SaveSpinners writes back whole. Init must run before ownership is queried or changed, or
 * stored ids are missed and then overwritten.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts
{
    public class PlayerProgress
    {
        /// <summary>
        /// PlayerPrefs keys; changing any string orphans values already saved under the old one.
        /// </summary>
        private const string _coinsCountKey = "CoinsCount";
        private const string _totalEarnedCoinsCountKey = "TotalCointsCount";
        private const string _bestSpinsKey = "BestSpins";
        private const string _currentSpinnerKey = "CurrentSpinner";
        private const string _ownedSpinnersKey = "OwnedSpinners";
        private const string _currentSpeedLevelKey = "CurrentSpeedLevel";
        private const string _currentFrictionLevelKey = "CurrentFrictionLevel";
        private const string _currentSpinsCountLevelKey = "CurrentSpinsCountLevel";

        /// <summary>
        /// These are only read as fallback values when a key has never been written.
        /// </summary>
        private int _coinsCount = 0;
        private int _totalEarnedCoins = 0;
        private int _bestSpinsCount = 0;
        private int _currentSpinnerNumber = 0;
        private List<int> _ownedSpinners = new List<int>();
        private int _currentSpeedLevel = 0;
        private int _currentFrictionLevel = 0;
        private int _currentSpinsCountLevel = 0;

        public PlayerProgress() { }

        private static PlayerProgress _instance = null;
        /// <summary>
        /// Lazily created shared instance; Init still has to be called on it once.
        /// </summary>
        public static PlayerProgress Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PlayerProgress();
                }
                return _instance;
            }
        }

        public void Init()
        {
            LoadSpinners();
        }

        public int CoinsCount { get { return PlayerPrefs.GetInt(_coinsCountKey, _coinsCount); } }

        /// <summary>
        /// Accepts positive or negative amounts and clamps the balance at zero; only gains raise
        /// the lifetime total. For example, balance 60 and AddCoins(-80) stores 0 and leaves the
        /// total unchanged.
        /// </summary>
        public void AddCoins(int value)
        {
            int count = Mathf.Max(0, CoinsCount + value);

            int earned = TotalEarnedCoins;
            if (value > 0)
            {
                earned += value;
                PlayerPrefs.SetInt(_totalEarnedCoinsCountKey, earned);
            }

            PlayerPrefs.SetInt(_coinsCountKey, count);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Until AddCoins first records a gain the key is missing, so the total falls back to the
        /// current balance; a first gain of 10 on a balance of 50 then stores 60.
        /// </summary>
        public int TotalEarnedCoins
        {
            get
            {
                return PlayerPrefs.GetInt(_totalEarnedCoinsCountKey, CoinsCount);
            }
        }

        public int BestSpinsCount
        {
            get { return PlayerPrefs.GetInt(_bestSpinsKey, _bestSpinsCount); }
            set
            {
                PlayerPrefs.SetInt(_bestSpinsKey, Mathf.Max(0, value));
                PlayerPrefs.Save();
            }
        }

        public int CurrentSpinner
        {
            get { return PlayerPrefs.GetInt(_currentSpinnerKey, _currentSpinnerNumber); }
            set
            {
                PlayerPrefs.SetInt(_currentSpinnerKey, value);
                PlayerPrefs.Save();
            }
        }

        public bool GetIsSpinnerOwned(int id)
        {
            return _ownedSpinners.Contains(id);
        }

        /// <summary>
        /// Ids already owned are ignored; otherwise the whole list is saved right away.
        /// </summary>
        public void SetIsSpinnerOwned(int id)
        {
            if (_ownedSpinners.Contains(id))
            {
                return;
            }

            _ownedSpinners.Add(id);
            SaveSpinners();
        }

        private void LoadSpinners()
        {
            // Spinner 0 is always owned, whether or not it appears in saved data, and stays first
            // in the list.
            _ownedSpinners.Clear();
            _ownedSpinners.Add(0);

            var json = PlayerPrefs.GetString(_ownedSpinnersKey, string.Empty);

            // Missing or empty saved data leaves only spinner 0, and a stored value that is not an
            // array is ignored the same way.
            if (!string.IsNullOrEmpty(json))
            {
                var j = new JSONObject(json);

                if (j.IsArray)
                {
                    for (int i = 0; i < j.Count; i++)
                    {
                        int id = (int)j[i].i;
                        // Skips duplicates, including a saved 0, so each id appears once.
                        if (_ownedSpinners.Contains(id))
                        {
                            continue;
                        }
                        _ownedSpinners.Add(id);
                    }
                }
            }
        }

        private void SaveSpinners()
        {
            // Serializes every owned id, replacing the stored string rather than merging with it.
            var jsonArr = new JSONObject();
            foreach (var id in _ownedSpinners)
            {
                jsonArr.Add(id);
            }

            PlayerPrefs.SetString(_ownedSpinnersKey, jsonArr.ToString());
            PlayerPrefs.Save();
        }

        /// <summary>
        /// The upgrade levels follow one pattern: negatives are stored as zero and each set is
        /// saved at once.
        /// </summary>
        public int CurrentSpeedLevel
        {
            get { return PlayerPrefs.GetInt(_currentSpeedLevelKey, _currentSpeedLevel); }
            set
            {
                PlayerPrefs.SetInt(_currentSpeedLevelKey, Mathf.Max(0, value));
                PlayerPrefs.Save();
            }
        }

        public int CurrentFrictionLevel
        {
            get { return PlayerPrefs.GetInt(_currentFrictionLevelKey, _currentFrictionLevel); }
            set
            {
                PlayerPrefs.SetInt(_currentFrictionLevelKey, Mathf.Max(0, value));
                PlayerPrefs.Save();
            }
        }

        public int CurrentSpinsCountLevel
        {
            get
            {
                return PlayerPrefs.GetInt(_currentSpinsCountLevelKey, _currentSpinsCountLevel);
            }
            set
            {
                PlayerPrefs.SetInt(_currentSpinsCountLevelKey, Mathf.Max(0, value));
                PlayerPrefs.Save();
            }
        }
    }
}
