/*
 * Scores a password and reports the outcome through events: a valid or error icon for each of six
 * checks, plus a coloured strength label. CheckPassword first runs ComputeScore, which sets the
 * class flags, Score and StrengthText, and then reads those fields. StrengthColor maps Score to a
 * colour. The result is true only when all six checks pass, so a high score alone is not enough.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Resources;

using OutlookAddinFromAPI.Properties;

namespace OutlookAddinFromAPI
{
    internal class LorvoNoPassword
    {

        /// <summary>
        /// Each icon event fires once per CheckPassword call. Events with no subscriber are skipped
        /// by the null-conditional invoke.
        /// </summary>
        public event Action<Bitmap> setLengthPix;
        public event Action<Bitmap> setUpperPix;
        public event Action<Bitmap> setLowerPix;
        public event Action<Bitmap> setDigitPix;
        public event Action<Bitmap> setSpecialPix;
        public event Action<Bitmap> setStrengthPix;
        /// <summary>
        /// Receives the band label from ComputeScore and the colour from StrengthColor.
        /// </summary>
        public event Action<String,Color> setStrength;


        /// <summary>
        /// Label shown before any check: the Security prefix followed by a dash. ComputeScore
        /// replaces it on every call.
        /// </summary>
        private String StrengthText = Properties.Resources.Security + "-";
        private bool hasLower;
        private bool hasUpper;
        private bool hasDigit;
        private bool hasSymbol;
        private int Score;

        /// <summary>
        /// pwd must not be null, because ComputeScore reads its Length first. Example: "Password1!"
        /// scores 72, which passes the strength check, but it has only 10 characters, so the length
        /// check fails and the method returns false.
        /// </summary>
        public bool CheckPassword(String pwd) {
            bool ok = true;
            ComputeScore(pwd);
            if (pwd.Length >= 12)
            {
                setLengthPix?.Invoke(Resources.ico_valid);
            }
            else {
                ok = false;
                setLengthPix?.Invoke(Resources.ico_error);
            }
            if (hasUpper)
            {
                setUpperPix?.Invoke(Resources.ico_valid);
            }
            else
            {
                ok = false;
                setUpperPix?.Invoke(Resources.ico_error);
            }
            if (hasLower)
            {
                setLowerPix?.Invoke(Resources.ico_valid);
            }
            else
            {
                ok = false;
                setLowerPix?.Invoke(Resources.ico_error);
            }
            if (hasDigit)
            {
                setDigitPix?.Invoke(Resources.ico_valid);
            }
            else
            {
                ok = false;
                setDigitPix?.Invoke(Resources.ico_error);
            }
            if (hasSymbol)
            {
                setSpecialPix?.Invoke(Resources.ico_valid);
            }
            else
            {
                ok = false;
                setSpecialPix?.Invoke(Resources.ico_error);
            }
            // The threshold of 60 is the lower bound of the StrengthGood band in ComputeScore.
            if (Score >= 60)
            {
                setStrengthPix?.Invoke(Resources.ico_valid);
            }
            else
            {
                ok = false;
                setStrengthPix?.Invoke(Resources.ico_error);
            }
            setStrength?.Invoke(StrengthText,StrengthColor());
            return ok;
        }

        /// <summary>
        /// Interpolates linearly from (238,102,94) at score 0 to (245,222,98) at 50, then on to
        /// (103,204,122) at 100. Casts truncate toward zero. Example: Score 72 gives r255 = 0.44
        /// and the colour (182,214,108).
        /// </summary>
        private Color StrengthColor()
        {
            int r, g, b;

            if (this.Score < 50)
            {
                float r255 = this.Score / 50f;
                r = (int)(238 + 7 * r255);
                g = (int)(102 + 120 * r255);
                b = (int)(94 + 4 * r255);
            }
            else
            {
                float r255 = (this.Score - 50) / 50f;
                r = (int)(245 + -142 * r255);
                g = (int)(222 + -18 * r255);
                b = (int)(98 + 24 * r255);
            }

            // Assurez-vous que les valeurs sont dans la plage valide de 0 à 255
            r = Math.Max(0, Math.Min(255, r));
            // Scores outside 0 to 100 extrapolate before clamping. Score 200 gives r = 245 - 426 =
            // -181, clamped to 0, with g = 168 and b = 170. Score -10 gives (236,78,93).
            g = Math.Max(0, Math.Min(255, g));
            b = Math.Max(0, Math.Min(255, b));

            return Color.FromArgb(r, g, b);
        }

        private void ComputeScore(String pwd)
        {
            char lastchr = '\0';
            int consecutive = 0;
            int lower = 0;
            int upper = 0;
            int number = 0;
            int other = 0;
            int bonusring = 0;
            float repetition_step = 0f;
            int consecutive_upper = 0;
            int consecutive_lower = 0;
            int consecutive_number = 0;
            int len = pwd.Length;

            // The flags are reset on each call so that classes seen in an earlier password do not
            // carry over.
            hasLower = false; ;
            hasUpper = false;
            hasDigit = false;
            hasSymbol = false;
            Dictionary<char, int> repeated_map = new Dictionary<char, int>();
            /* On parcours chaque caractère de la chaine */
            for (int i = 0; i < pwd.Length; i++)
            {
                // lastchr starts as '\0', which is not lower, upper or a digit, so the first
                // character never counts as a consecutive pair.
                char chr = pwd.ElementAt(i);
                /* Nombre de caractères identiques consécutifs */
                if (chr == lastchr)
                {
                    consecutive += 1;
                }

                /* compte du nombre de caractère par classe */
                if (char.IsLower(chr))
                {
                    lower += 1;
                    hasLower = true;
                    // Each lowercase letter directly after another adds one, so "abc" gives 2 and
                    // later costs 4 points. The same applies to uppercase letters and digits.
                    if (char.IsLower(lastchr)) consecutive_lower += 1;
                }
                else if (char.IsUpper(chr))
                {
                    upper += 1;
                    hasUpper = true;
                    if (char.IsUpper(lastchr)) consecutive_upper += 1;
                }
                else if (char.IsDigit(chr))
                {
                    number += 1;
                    hasDigit = true;
                    if (char.IsDigit(lastchr)) consecutive_number += 1;
                }
                else
                {
                    other += 1;
                    hasSymbol = true;
                }

                /* Analyse de la répition d'un même caractère (distance et séquentialité) */
                if (repeated_map.ContainsKey(chr))
                {
                    repetition_step += (float)len / (float)(repeated_map[chr] - i);
                }
                repeated_map[chr] = i;

                /* calcul du bonus lié à l'écart entre les caractères '1234' */
                if (i > 1)
                {
                    // Counts each position whose character equals the two before it. "aaaa" gives
                    // 2, which costs 6 points later.
                    char charplus2 = pwd.ElementAt(i);
                    char charplus1 = pwd.ElementAt(i - 1);
                    char charplus0 = pwd.ElementAt(i - 2);
                    if (charplus2 == charplus1 && charplus1 == charplus0)
                    {
                        bonusring += 1;
                    }
                }
                lastchr = chr;
            }

            // The base is 4 points per character, and the classes present then add bonuses.
            this.Score = (len * 4);
            int criterias = 0;

            if (len >= 12) criterias += 1;
            if (upper > 0)
            {
                criterias += 1;
                // The upper and lower bonuses reward the characters outside that class.
                // "Password1!" gets (10-1)*2 = 18 for its one capital and (10-7)*2 = 6 for its
                // seven lowercase letters.
                this.Score += ((len - upper) * 2);
            }
            if (lower > 0)
            {
                criterias += 1;
                this.Score += ((len - lower) * 2);
            }
            if (number > 0)
            {
                criterias += 1;
                this.Score += (number * 4);
            }
            if (other > 0)
            {
                criterias += 1;
                this.Score += (other * 6);
            }
            // Digits and symbols earn 2 points each, less one for the first character and one for
            // the last when that character is not a letter. For "Password1!" this gives 2 - 1 = 1.
            int startendscore = other + number;
            if (len >= 1 && (char.IsDigit(pwd.ElementAt(0)) || !char.IsLetter(pwd.ElementAt(0))))
            {
                startendscore -= 1;
            }
            if (len >= 2 && (char.IsDigit(pwd.ElementAt(pwd.Length - 1)) || !char.IsLetter(pwd.ElementAt(pwd.Length - 1))))
            {
                startendscore -= 1;
            }
            this.Score += (startendscore * 2);
            /* 12 caractères et plus ou minimum 4 critères remplis, malus pour mot de passe de caractères à l'identique (tous différents = bonus) */
            if ((len >= 12 && criterias >= 3) || criterias >= 4)
            {
                // Adds 2 points per criterion met, when at least 4 criteria are met, or when the
                // password is 12 or more long and meets 3.
                this.Score += (criterias * 2);
            }
            if ((other == 0 && lower == 0 && upper == 0))
            {
                // Only a digits-only or empty password matches here, and it loses one point per
                // character.
                this.Score -= len;
            }
            this.Score -= (consecutive_upper * 2);
            this.Score -= (consecutive_lower * 2);
            this.Score -= (consecutive_number * 2);
            // Full trace for "Password1!": 40 + 18 + 6 + 4 + 6 = 74, then +2 for start and end =
            // 76, then +8 for 4 criteria = 84, then -12 for six consecutive lowercase pairs = 72.
            this.Score -= (bonusring * 3);

            /* détermination de la chaine associée au score */
            if (this.Score == 0) StrengthText = "-";
            else if (this.Score < 20) StrengthText = Properties.Resources.StrengthLow;
            else if (this.Score < 40) StrengthText = Properties.Resources.StrengthMiddle;
            else if (this.Score < 60) StrengthText = Properties.Resources.StrengthFair;
            else if (this.Score < 80) StrengthText = Properties.Resources.StrengthGood;
            else if (this.Score < 100) StrengthText = Properties.Resources.StrengthVeryGood;
            else StrengthText = Properties.Resources.StrengthPerfect;
            // The band text chosen above gets the Security prefix. Only a score of exactly 0, such
            // as an empty password, shows the dash; negative scores fall into the low band, and 72
            // lands in Good.
            StrengthText = Properties.Resources.Security + StrengthText;
            return;

        }

    }
}
