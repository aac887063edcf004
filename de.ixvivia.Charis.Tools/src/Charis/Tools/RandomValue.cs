/*
 * Produces random test data from one shared, time-seeded System.Random: numbers, digit strings,
 * dates, characters, passwords, placeholder texts, German-style address and contact values, and
 * temporary files filled with random bytes or text. Every draw from the generator happens inside
 * lock (random). Composite methods such as Textfile, Decimal or Hausnummer call Integer while
 * already holding that lock, which works because Monitor locks are reentrant on the same thread.
 * Most pickers build on Integer, whose bounds are both inclusive, so index ranges are written as 0
 * to Length - 1. Temporary files are named through PathExtension.GetTempFileName and left on disk
 * for the caller to remove.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace de.ixvivia.Charis.Tools
{
    #region Random Value

    /// <summary>
    /// Creates some random text values for testing purposes.
    /// </summary>
    public static class RandomValue
    {
        /// <summary>
        /// Seeded with the current tick count cast to int, which keeps only its low 32 bits. The
        /// instance also serves as the lock object, because System.Random is not meant to be used
        /// from several threads at once.
        /// </summary>
        private static readonly System.Random random = new System.Random((int)DateTime.Now.Ticks);

        /// <summary>
        /// Creates a file with random bytes.
        /// </summary>
        /// <param name="size">Size in Bytes.</param>
        /// <returns>File Path of the random file.</returns>
        public static string File(int size)
        {
            // The lock is held while the file is named and written, so concurrent callers draw
            // their bytes one after another.
            lock (random)
            {
                // The single-argument overload returns a not yet existing path of the form
                // <temp>\<hex ticks>.tmp. It returns null only for an empty extension, which
                // cannot happen with this literal.
                string path = PathExtension.GetTempFileName(".tmp");
                if (path == null) return null;

                using var stream = System.IO.File.OpenWrite(path);
                // Writes exactly size bytes, each from 0 to 255 because the upper bound of Next(0,
                // 256) is exclusive; a size of zero or less leaves an empty file.
                for (int b = 0; b < size; b++)
                {
                    stream.WriteByte((byte)random.Next(0, 256));
                }
                stream.Close();

                return path;
            }
        }

        /// <summary>
        /// Creates a random text file.
        /// </summary>
        /// <returns>File path of the text file.</returns>
        public static string Textfile()
        {
            // Taken here and again inside Integer and PlaceholderTextLong, which is allowed
            // because the lock is reentrant.
            lock (random)
            {
                string path = PathExtension.GetTempFileName(".txt");
                if (path == null) return null;

                // Integer is inclusive, so between 1 and 100 paragraphs are written.
                int count = Integer(1, 100);
                var sb = new StringBuilder();
                for (int i = 0; i < count; i++)
                {
                    // A line break goes only between paragraphs, so the file ends without a
                    // trailing newline.
                    if (sb.Length > 0) sb.AppendLine();
                    sb.Append(PlaceholderTextLong());
                }
                System.IO.File.WriteAllText(path, sb.ToString());
                return path;
            }
        }
        /// <summary>
        /// Builds text such as "shift+alt+k" or just "q". Each modifier is included with
        /// probability one half, always in the order shift, ctrl, alt, joined by '+' and followed
        /// by one lowercase letter. The text is then converted with ToKeyboardShortcut.
        /// </summary>
        public static KeyboardShortcut KeyboardShortcut()
        {
            StringBuilder sb = new StringBuilder();
            if (Boolean())
            {
                if (sb.Length > 0)
                    sb.Append("+");
                sb.Append("shift");
            }

            if (Boolean())
            {
                if (sb.Length > 0)
                    sb.Append("+");
                sb.Append("ctrl");
            }

            if (Boolean())
            {
                if (sb.Length > 0)
                    sb.Append("+");
                sb.Append("alt");
            }

            if (sb.Length > 0)
                sb.Append("+");
            sb.Append(Letter());

            return sb.ToString().ToKeyboardShortcut();
        }
        /// <summary>
        /// Gets one of some typical dummy text forms.
        /// </summary>
        /// <returns>A short dummy text.</returns>
        public static string PlaceholderTextShort()
        {
            // Integer(0, 4) yields 0 to 4, so each of the five texts, including the default for 4,
            // is chosen with probability one fifth.
            switch (Integer(0, 4))
            {
                case 0: return "Sed ut perspiciatis unde omnis iste natus error sit.";
                case 1: return "Etiam ultricies nisi vel augue. Curabitur ullamcorper ultricies nisi.";
                case 2: return "One morning, when Gregor Samsa woke from troubled dreams...";
                case 3: return "Ἄνδρα μοι ἔννεπε, Μοῦσα, πολύτροπον, ὃς μάλα πολλὰ πλάγχθη, ἐπεὶ Τροίης ἱερὸν πτολίεθρον ἔπερσε·";
                default: return "Lorem ipsum dolor sit amet, consectetur adipisici elit.";
            }
        }

        /// <summary>
        /// Gets one of some typical dummy text forms.
        /// </summary>
        /// <returns>A long dummy text.</returns>
        public static string PlaceholderTextLong()
        {
            // Same selection as PlaceholderTextShort: five texts, each with probability one fifth.
            switch (Integer(0, 4))
            {
                case 0: return "Sed ut perspiciatis unde omnis iste natus error sit voluptatem accusantium doloremque laudantium, totam rem aperiam, eaque ipsa quae ab illo inventore veritatis et quasi architecto beatae vitae dicta sunt explicabo. Nemo enim ipsam voluptatem quia voluptas sit aspernatur aut odit aut fugit, sed quia consequuntur magni dolores eos qui ratione voluptatem sequi nesciunt. Neque porro quisquam est, qui dolorem ipsum quia dolor sit amet, consectetur, adipisci velit, sed quia non numquam eius modi tempora incidunt ut labore et dolore magnam aliquam quaerat voluptatem.";
                case 1: return "Etiam ultricies nisi vel augue. Curabitur ullamcorper ultricies nisi. Nam eget dui. Etiam rhoncus. Maecenas tempus, tellus eget condimentum rhoncus, sem quam semper libero, sit amet adipiscing sem neque sed ipsum. Nam quam nunc, blandit vel, luctus pulvinar, hendrerit id, lorem. Maecenas nec odio et ante tincidunt tempus. Donec vitae sapien ut libero venenatis faucibus. Nullam quis ante. Etiam sit amet orci eget eros faucibus tincidunt. Duis leo. Sed fringilla mauris sit amet nibh. Donec sodales sagittis magna.";
                case 2: return "One morning, when Gregor Samsa woke from troubled dreams, he found himself transformed in his bed into a horrible vermin. He lay on his armour-like back, and if he lifted his head a little he could see his brown belly, slightly domed and divided by arches into stiff sections. The bedding was hardly able to cover it and seemed ready to slide off any moment. His many legs, pitifully thin compared with the size of the rest of him, waved about helplessly as he looked.";
                case 3: return "Ἄνδρα μοι ἔννεπε, Μοῦσα, πολύτροπον, ὃς μάλα πολλὰ πλάγχθη, ἐπεὶ Τροίης ἱερὸν πτολίεθρον ἔπερσε· πολλῶν δ’ ἀνθρώπων ἴδεν ἄστεα καὶ νόον ἔγνω, πολλὰ δ’ ὅ γ’ ἐν πόντῳ πάθεν ἄλγεα ὃν κάτα θυμόν, ἀρνύμενος ἥν τε ψυχὴν καὶ νόστον ἑταίρων. ἀλλ’ οὔδ’ ὣς ἑτάρους ἐρρύσατο ἱέμενός περ· αὐτῶν γὰρ σφετέρῃσιν ἀτασθαλίῃσιν ὄλοντο, νήπιοι, οἳ κατὰ βοῦς Ὑπερίονος Ἠελίοιο ἤσθιον· αὐτὰρ ὃ τοῖσιν ἀφείλετο νόστιμον ἦμαρ. τῶν ἁμόθεν γε, θεά, θύγατερ Διός, εἶπε καὶ ἡμῖν.";
                default: return "Lorem ipsum dolor sit amet, consectetur adipisici elit, sed eiusmod tempor incidunt ut labore et dolore magna aliqua. Ut enim ad minim veniam, quis nostrud exercitation ullamco laboris nisi ut aliquid ex ea commodi consequat. Quis aute iure reprehenderit in voluptate velit esse cillum dolore eu fugiat nulla pariatur. Excepteur sint obcaecat cupiditat non proident, sunt in culpa qui officia deserunt mollit anim id est laborum.";
            }
        }

        /// <summary>
        /// Gets a random password that is pronounceable.
        /// </summary>
        /// <returns>A random password.</returns>
        public static string Password()
        {
            // Always 12 characters: two digits from 10 to 99, a special character, four
            // consonant-vowel syllables and a closing special character, e.g. "42!BaKeTiMo?".
            var password = new StringBuilder();
            password.Append(RandomValue.Integer(10, 99));
            password.Append(RandomValue.SpecialCharacter());
            password.Append(RandomValue.Syllable());
            password.Append(RandomValue.Syllable());
            password.Append(RandomValue.Syllable());
            password.Append(RandomValue.Syllable());
            password.Append(RandomValue.SpecialCharacter());
            return password.ToString();
        }

        /// <summary>
        /// Gets a random syllable in another words: A consonant with a vowel.
        /// </summary>
        /// <returns>One random syllable</returns>
        public static string Syllable()
            => $"{UpperConsonant()}{LowerVowel()}";

        /// <summary>
        /// Gets a random vowel from 'a' to 'u' in lower case. 
        /// </summary>
        /// <returns>One lower vowel.</returns>
        public static char LowerVowel()
        {
            char[] vowels = new char[] { 'a', 'e', 'i', 'o', 'u' };
            // Index 0 to 4 inclusive, so each vowel is equally likely.
            return vowels[Integer(0, vowels.Length - 1)];
        }

        /// <summary>
        /// Gets a random letter from 'a' to 'z'.
        /// </summary>
        /// <returns>One letter.</returns>
        public static char Letter()
        {
            // 97 to 122 inclusive are the ASCII codes of 'a' to 'z'.
            return (char)RandomValue.Integer(97, 122);
        }

        /// <summary>
        /// Gets a random consonant in upper case.
        /// </summary>
        /// <returns>One upper consonant.</returns>
        public static char UpperConsonant()
        {
            // 20 consonants without Y; the inclusive index 0 to 19 covers all of them evenly.
            char[] consonants = new char[] { 'B', 'C', 'D', 'F', 'G', 'H', 'J', 'K', 'L', 'M', 'N', 'P', 'Q', 'R', 'S', 'T', 'V', 'W', 'X', 'Z' };
            return consonants[Integer(0, consonants.Length - 1)];
        }

        /// <summary>
        /// Gets a random special character.
        /// </summary>
        /// <returns>A special character.</returns>
        public static char SpecialCharacter()
        {
            // 15 characters, drawn evenly by index 0 to 14.
            char[] consonants = new char[] { '!', '$', '%', '&', '/', '(', ')', '=', '?', '*', '+', '#', ';', '<', '>' };
            return consonants[Integer(0, consonants.Length - 1)];
        }

        public static bool Boolean()
        {
            // Next(2) returns 0 or 1, so true and false each have probability one half.
            lock (random)
                return random.Next(2) > 0;
        }

        /// <summary>
        /// Values from 1000 to 99999 are padded to five digits, e.g. 1234 becomes "01234"; results
        /// below "01000" never occur.
        /// </summary>
        public static string Postleitzahl() => RandomValue.Integer(1000, 99999).ToString("00000");

        public static string Hausnummer()
        {
            lock (random)
            {
                // Next(20) yields 0 to 19. Numbers 1 to 300, suffix a, suffix b and slash forms
                // such as "7/3" each come up in one case of twenty. The default, a plain number
                // from 1 to 20, takes the other sixteen.
                switch (random.Next(20))
                {
                    case 0: return RandomValue.Integer(1, 300).ToString();
                    case 1: return RandomValue.Integer(1, 20) + "a";
                    case 2: return RandomValue.Integer(1, 20) + "b";
                    case 3: return RandomValue.Integer(1, 20) + "/" + RandomValue.Integer(1, 9);
                    default: return RandomValue.Integer(1, 20).ToString();
                }
            }
        }

        /// <summary>
        /// Country prefix, a three-digit block and an eight-digit block, e.g. "+49 071 12345678";
        /// leading zeros are possible because Digits draws each character independently.
        /// </summary>
        public static string Telefonnummer() => "+49 " + RandomValue.Digits(3) + " " + RandomValue.Digits(8);

        /// <summary>
        /// Always 22 characters: "DE" followed by 20 independent random digits.
        /// </summary>
        public static string Iban() => "DE" + RandomValue.Digits(20);

        public static string Ort()
        {
            lock (random)
            {
                // Ten cases over Next(10), so each name has probability one tenth; Straße and
                // Vorname pick the same way.
                switch (random.Next(10))
                {
                    case 0: return "Blaustein";
                    case 1: return "Ulm";
                    case 2: return "Blaubeuren";
                    case 3: return "Neu-Ulm";
                    case 4: return "Ehingen";
                    case 5: return "Dornstadt";
                    case 6: return "München";
                    case 7: return "Stuttgart";
                    case 8: return "Augsburg";
                    default: return "Memmingen";
                }
            }
        }

        public static string Straße()
        {
            lock (random)
            {
                switch (random.Next(10))
                {
                    case 0: return "Lindenstraße";
                    case 1: return "Ulmenweg";
                    case 2: return "Tannenweg";
                    case 3: return "Birkenallee";
                    case 4: return "Waldstraße";
                    case 5: return "Buschweg";
                    case 6: return "Fliederweg";
                    case 7: return "Pappelweg";
                    case 8: return "Ahornstraße";
                    default: return "Platanenallee";
                }
            }
        }

        public static string Vorname()
        {
            lock (random)
            {
                switch (random.Next(10))
                {
                    case 0: return "Nina";
                    case 1: return "Ida";
                    case 2: return "Helena";
                    case 3: return "Diana";
                    case 4: return "Marcus";
                    case 5: return "Lars";
                    case 6: return "Luke";
                    case 7: return "Nicolas";
                    case 8: return "Jan";
                    default: return "Tim";
                }
            }
        }

        public static string Nachname()
        {
            lock (random)
            {
                // Cases 0 to 13 each take one twentieth; the default covers the remaining six
                // values and is returned with probability 6/20.
                switch (random.Next(20))
                {
                    case 0: return "Weiss";
                    case 1: return "Grün";
                    case 2: return "Groß";
                    case 3: return "Klein";
                    case 4: return "Vogel";
                    case 5: return "Fuchs";
                    case 6: return "Köhler";
                    case 7: return "Schneider";
                    case 8: return "Wahl";
                    case 9: return "Burg";
                    case 10: return "Burger";
                    case 11: return "Burgert";
                    case 12: return "Sommer";
                    case 13: return "Winter";
                    default: return "Müller";
                }
            }
        }

        public static string Domain()
        {
            lock (random)
            {
                // Seven explicit cases out of ten; the default covers 7, 8 and 9 and is returned
                // three times in ten.
                switch (random.Next(10))
                {
                    case 0: return "sample-company.example";
                    case 1: return "sample-team.example";
                    case 2: return "sample-net.example";
                    case 3: return "google.com";
                    case 4: return "amazon.com";
                    case 5: return "wikipedia.org";
                    case 6: return "microsoft.com";
                    default: return "gmx.de";
                }
            }
        }

        public static string ImageUrl()
        {
            lock (random)
            {
                // The two explicit cases each have probability one tenth; the default takes the
                // other eight.
                switch (random.Next(10))
                {
                    case 0: return "https://software.sample-company.example/Charis/Charis.png";
                    case 1: return "https://software.sample-company.example/SolutionManager/SolutionManager.png";
                    default: return "https://www.sample-company.example/media/sample-software.svg";
                }
            }
        }

        /// <summary>
        /// Returns count characters from '0' to '9', e.g. Digits(3) may give "071"; a count of zero
        /// or less gives an empty string.
        /// </summary>
        public static string Digits(int count)
        {
            var sb = new StringBuilder();
            // The lock spans the whole loop, so one string comes from consecutive draws of the
            // generator.
            lock (random)
            {
                for (int i = 0; i < count; i++)
                {
                    // 48 is the code of '0', so adding 0 to 9 gives the digit characters.
                    sb.Append((char)(48 + random.Next(10)));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Both bounds are inclusive: Integer(10, 99) calls Next(90) and adds 10, giving 10 to 99.
        /// With max equal to min - 1 the result is min; a smaller max makes the argument negative,
        /// which Random.Next rejects with ArgumentOutOfRangeException.
        /// </summary>
        public static int Integer(int min, int max)
        {
            lock (random)
                return random.Next(max - min + 1) + min;
        }

        public static decimal Decimal()
        {
            // NextDouble lies in [0, 1) and is scaled by a whole number from 0 to 1000000, so the
            // result is at least 0 and below 1000000; the nested Integer call re-enters the same
            // lock.
            lock (random)
                return (decimal)random.NextDouble() * (decimal)Integer(0, 1000000);
        }

        /// <summary>
        /// Joins a date from Date with a time of day from Time, e.g. 1977-04-11 13:05:42.
        /// </summary>
        public static DateTime Instant() => Date().Add(Time());

        public static DateTime Date()
        {
            lock (random)
            {
                // From 1930-01-01 the method adds 0 to 79 years, 0 to 12 months and 0 to 31 days,
                // in that order; e.g. 47, 3 and 10 give 1977-04-11. The latest possible result is
                // 2010-02-01, and because the parts are summed, dates are not evenly distributed.
                var d = new DateTime(1930, 1, 1);
                d = d.AddYears(random.Next(80));
                d = d.AddMonths(random.Next(13));
                d = d.AddDays(random.Next(32));
                return d;
            }
        }

        public static TimeSpan Time()
        {
            lock (random)
            {
                // Hours 0 to 23, minutes and seconds 0 to 59, so the result always stays below one
                // day.
                return new TimeSpan(random.Next(24), random.Next(60), random.Next(60));
            }
        }

        /// <summary>
        /// Zufällig ausgewählte Datei aus einem vorhandenen Ordner.
        /// </summary>
        /// <param name="folderPath">Absoluer Pfad zum Ordner, aus dem ein Datei gewählt werden soll.</param>
        /// <returns>Absoluter Dateipfad.</returns>
        public static string FileFromFolder(string folderPath)
        {
            // Returns null for a blank path, a missing folder or a folder without visible files.
            if (string.IsNullOrWhiteSpace(folderPath))
                return null;

            if (!Directory.Exists(folderPath))
                return null;

            // Only files directly in the folder are listed, and those with the Hidden attribute
            // are dropped before the pick.
            var files = Directory.EnumerateFiles(folderPath)
                                .Where(x => !System.IO.File.GetAttributes(x).HasFlag(FileAttributes.Hidden))
                                .ToList();

            int fileCount = files.Count;

            if (fileCount == 0) return null;

            // Inclusive bounds 0 to fileCount - 1 give every listed file the same chance.
            int fileIndex = Integer(0, fileCount - 1);
            return files[fileIndex];
        }
    }
    #endregion
}
