/*
 * Generates random test data: temporary files filled with random bytes or placeholder text,
 * keyboard shortcuts, passwords, German-style address and contact values, numbers, dates and
 * times. Every draw comes from one shared Random, and the methods that touch it lock on that
 * instance, since Random is not thread-safe. Helpers such as Integer take the same lock again
 * while a caller already holds it, which works because a Monitor lock is re-entrant for the owning
 * thread. Most pickers build on Integer, whose bounds are inclusive at both ends. File paths are
 * returned to the caller, and nothing here deletes them.
 */
using System;
using System.IO; 
using System.Text;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Tools;

public static class RandomValue
{
    /// <summary>
    /// Seeded from the current tick count, cast to int, which in the default unchecked context
    /// keeps only the low 32 bits. Also serves as the lock object for every method below.
    /// </summary>
    private static readonly Random random = new Random((int)DateTime.Now.Ticks);

    /// <summary>
    /// Writes size bytes, each drawn uniformly from 0 to 255 because the upper bound of Next is
    /// exclusive. A size of zero or less leaves the file empty.
    /// </summary>
    public static string File( int size )
    {
        lock (random)
        {
            String file = PathExtension.GetTempFileName(".tmp"); 
            using (FileStream fs = System.IO.File.OpenWrite(file))
            {
                for (int i = 0; i < size; i++)
                {
                    fs.WriteByte( (byte) random.Next(0,256) );
                }
                fs.Close(); 
            }
            
            return file;
        }
    }
    
    /// <summary>
    /// Writes between 1 and 100 long placeholder paragraphs, one per line, and returns the path.
    /// WriteAllText encodes as UTF-8 without a byte order mark, so the Greek paragraph is stored as
    /// multibyte sequences.
    /// </summary>
    public static string Textfile()
    {
        lock (random)
        {
            string file = PathExtension.GetTempFileName(".txt");
            int lines = Integer( 1, 100 );
            StringBuilder content = new StringBuilder();
            for (int i = 0; i < lines; i++)
            {
                // Inserting the newline before every paragraph except the first leaves no trailing
                // line break, so three paragraphs give exactly two newlines.
                if (content.Length > 0) content.AppendLine();
                content.Append(PlaceholderTextLong());
            }
            System.IO.File.WriteAllText( file, content.ToString() );            
            
            return file;
        }
    }

    /// <summary>
    /// Each modifier appears with even odds and always in the order shift, ctrl, alt, followed by
    /// one lowercase letter. This gives eight modifier combinations, for example "ctrl+alt+q", or
    /// just "k" when all three are skipped.
    /// </summary>
    public static KeyboardShortcut KeyboardShortcut()
    {
        StringBuilder s = new StringBuilder();
        if ( Boolean() )
        {
            if (s.Length > 0) s.Append("+");
            s.Append("shift");
        }
        if ( Boolean() )
        {
            if (s.Length > 0) s.Append("+");
            s.Append("ctrl");
        }
        if ( Boolean() )
        {
            if (s.Length > 0) s.Append("+");
            s.Append("alt");
        }
        // Adds the separator only when a modifier was written, so a bare letter has no leading
        // plus sign.
        if (s.Length > 0) s.Append("+");
        s.Append( Letter() );
        return StringExtension.ToKeyboardShortcut( s.ToString() );
    }

    /// <summary>
    /// Integer(0,4) yields 0 to 4, so the value 4 reaches the default branch and all five texts are
    /// equally likely.
    /// </summary>
    public static String PlaceholderTextShort()
    {
        switch ( Integer(0,4) )
        {
            case 0: return "Sed ut perspiciatis unde omnis iste natus error sit.";
            case 1: return "Etiam ultricies nisi vel augue. Curabitur ullamcorper ultricies nisi.";
            case 2: return "One morning, when Gregor Samsa woke from troubled dreams...";
            case 3: return "Ἄνδρα μοι ἔννεπε, Μοῦσα, πολύτροπον, ὃς μάλα πολλὰ πλάγχθη, ἐπεὶ Τροίης ἱερὸν πτολίεθρον ἔπερσε·";
            default: return "Lorem ipsum dolor sit amet, consectetur adipisici elit.";
        }
    }
    
    public static String PlaceholderTextLong()
    {
        switch ( Integer(0,4) )
        {
            case 0: return "Sed ut perspiciatis unde omnis iste natus error sit voluptatem accusantium doloremque laudantium, totam rem aperiam, eaque ipsa quae ab illo inventore veritatis et quasi architecto beatae vitae dicta sunt explicabo. Nemo enim ipsam voluptatem quia voluptas sit aspernatur aut odit aut fugit, sed quia consequuntur magni dolores eos qui ratione voluptatem sequi nesciunt. Neque porro quisquam est, qui dolorem ipsum quia dolor sit amet, consectetur, adipisci velit, sed quia non numquam eius modi tempora incidunt ut labore et dolore magnam aliquam quaerat voluptatem.";
            case 1: return "Etiam ultricies nisi vel augue. Curabitur ullamcorper ultricies nisi. Nam eget dui. Etiam rhoncus. Maecenas tempus, tellus eget condimentum rhoncus, sem quam semper libero, sit amet adipiscing sem neque sed ipsum. Nam quam nunc, blandit vel, luctus pulvinar, hendrerit id, lorem. Maecenas nec odio et ante tincidunt tempus. Donec vitae sapien ut libero venenatis faucibus. Nullam quis ante. Etiam sit amet orci eget eros faucibus tincidunt. Duis leo. Sed fringilla mauris sit amet nibh. Donec sodales sagittis magna.";
            case 2: return "One morning, when Gregor Samsa woke from troubled dreams, he found himself transformed in his bed into a horrible vermin. He lay on his armour-like back, and if he lifted his head a little he could see his brown belly, slightly domed and divided by arches into stiff sections. The bedding was hardly able to cover it and seemed ready to slide off any moment. His many legs, pitifully thin compared with the size of the rest of him, waved about helplessly as he looked.";
            case 3: return "Ἄνδρα μοι ἔννεπε, Μοῦσα, πολύτροπον, ὃς μάλα πολλὰ πλάγχθη, ἐπεὶ Τροίης ἱερὸν πτολίεθρον ἔπερσε· πολλῶν δ’ ἀνθρώπων ἴδεν ἄστεα καὶ νόον ἔγνω, πολλὰ δ’ ὅ γ’ ἐν πόντῳ πάθεν ἄλγεα ὃν κάτα θυμόν, ἀρνύμενος ἥν τε ψυχὴν καὶ νόστον ἑταίρων. ἀλλ’ οὔδ’ ὣς ἑτάρους ἐρρύσατο ἱέμενός περ· αὐτῶν γὰρ σφετέρῃσιν ἀτασθαλίῃσιν ὄλοντο, νήπιοι, οἳ κατὰ βοῦς Ὑπερίονος Ἠελίοιο ἤσθιον· αὐτὰρ ὃ τοῖσιν ἀφείλετο νόστιμον ἦμαρ. τῶν ἁμόθεν γε, θεά, θύγατερ Διός, εἶπε καὶ ἡμῖν.";
            default: return "Lorem ipsum dolor sit amet, consectetur adipisici elit, sed eiusmod tempor incidunt ut labore et dolore magna aliqua. Ut enim ad minim veniam, quis nostrud exercitation ullamco laboris nisi ut aliquid ex ea commodi consequat. Quis aute iure reprehenderit in voluptate velit esse cillum dolore eu fugiat nulla pariatur. Excepteur sint obcaecat cupiditat non proident, sunt in culpa qui officia deserunt mollit anim id est laborum.";
        }
    }

    /// <summary>
    /// Always returns 12 characters: two digits from 10 to 99, a special character, four
    /// consonant-vowel syllables and a closing special character, for example "47$BaKoTiRu#".
    /// </summary>
    public static String Password()
    {
        StringBuilder result = new StringBuilder();
        result.Append( Integer( 10, 99 ) );
        result.Append( SpecialCharacter() );

        result.Append( Syllable() );
        result.Append( Syllable() );
        result.Append( Syllable() );
        result.Append( Syllable() );
        
        result.Append( SpecialCharacter() );
        return result.ToString();
    }

    public static String Syllable()
    {
        return $"{UpperConsonant()}{LowerVowel()}";
    }
    
    public static Char LowerVowel()
    {
        Char[] values = new Char[] { 'a', 'e', 'i', 'o', 'u' };
        // Passing Length-1 as the inclusive maximum keeps the index inside the array.
        return values[ Integer(0, values.Length-1) ];
    }

    public static Char Letter()
    {
        // Code points 97 to 122 are the ASCII lowercase letters a to z.
        return (char)Integer( 97, 122 );
    }

    public static Char UpperConsonant()
    {
        Char[] values = new Char[] { 'B', 'C', 'D', 'F', 'G', 'H', 'J', 'K', 'L', 'M', 'N', 'P', 'Q', 'R', 'S', 'T', 'V', 'W', 'X', 'Z' };
        return values[ Integer(0, values.Length-1) ];
    }

    public static Char SpecialCharacter()
    {
        Char[] values = new Char[] { '!', '$', '%', '&', '/', '(', ')', '=', '?', '*', '+', '#', ';', '<', '>' };
        return values[ Integer(0, values.Length-1) ];
    }    
    
    public static Boolean Boolean()
    {
        lock (random)
        {
            // Next(2) returns 0 or 1, so true and false each come up half the time.
            return random.Next( 2 ) > 0;
        }    
    }    

    public static string Postleitzahl()
    {
        // The "00000" format pads to five digits, so 1000 becomes "01000"; the result is always
        // five characters.
        return Integer( 1000, 99999 ).ToString( "00000" );
    }

    public static string Hausnummer()
    {
        lock (random)
        {
            // Out of 20 values, 0 gives a number from 1 to 300, 1 and 2 a number from 1 to 20 with
            // an "a" or "b" suffix, 3 a form like "7/3", and the remaining 16 a plain number from
            // 1 to 20.
            int selector = random.Next(20);
            switch (selector)
            {
                case 0:  return Integer(1, 300).ToString();
                case 1:  return $"{Integer(1, 20)}a";
                case 2:  return $"{Integer(1, 20)}b";
                case 3:  return $"{Integer(1, 20)}/{Integer(1, 9)}";
                default: return Integer(1, 20).ToString();
            }
        }
    }

    public static string Telefonnummer()
    {
        // Produces "+49 " followed by three digits, a space and eight digits; any group may start
        // with zero.
        return "+49 " + Digits(3) + " " + Digits(8);
    }

    public static string Iban()
    {
        // Returns "DE" followed by 20 random digits, 22 characters in total.
        return "DE" + Digits(20);
    }

    public static string Ort()
    {
        lock (random)
        {
            // Next(10) yields 0 to 9, so each of the ten names has a one-in-ten chance; the same
            // holds for Straße and Vorname.
            int selector = random.Next(10);
            switch (selector)
            {
                case 0:  return "Blaustein";
                case 1:  return "Ulm";
                case 2:  return "Blaubeuren";
                case 3:  return "Neu-Ulm";
                case 4:  return "Ehingen";
                case 5:  return "Dornstadt";
                case 6:  return "München";
                case 7:  return "Stuttgart";
                case 8:  return "Augsburg";
                default: return "Memmingen";
            }
        }
    }

    public static string Straße()
    {
        lock (random)
        {
            int selector = random.Next(10);
            switch (selector)
            {
                case 0:  return "Lindenstraße";
                case 1:  return "Ulmenweg";
                case 2:  return "Tannenweg";
                case 3:  return "Birkenallee";
                case 4:  return "Waldstraße";
                case 5:  return "Buschweg";
                case 6:  return "Fliederweg";
                case 7:  return "Pappelweg";
                case 8:  return "Ahornstraße";
                default: return "Platanenallee";
            }
        }
    }

    public static string Vorname()
    {
        lock (random)
        {
            int selector = random.Next(10);
            switch (selector)
            {
                case 0:  return "Nina";
                case 1:  return "Ida";
                case 2:  return "Helena";
                case 3:  return "Diana";
                case 4:  return "Marcus";
                case 5:  return "Lars";
                case 6:  return "Luke";
                case 7:  return "Nicolas";
                case 8:  return "Jan";
                default: return "Tim";
            }
        }
    }

    public static string Nachname()
    {
        lock (random)
        {
            // Cases 0 to 13 each have a 1 in 20 chance, while the six values 14 to 19 all reach
            // the default, so "Müller" comes up 6 times in 20.
            int selector = random.Next(20);
            switch ( selector )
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

    public static string Digits( int count )
    {
        lock (random)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                // Adding 0 to 9 to the character '0' gives '0' to '9'. A count of zero or less
                // yields an empty string.
                result.Append( (char) ('0' + random.Next(10)) );
            }
            return result.ToString();
        }
    }
   
    /// <summary>
    /// Both bounds are inclusive: Integer(10,99) calls Next(90) and adds 10, giving 10 to 99. When
    /// max is below min-1 the argument turns negative and Random.Next throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static int Integer( int min, int max )
    {
        lock (random)
        {
            return random.Next(max-min+1) + min;            
        }
    }

    public static Decimal Decimal()
    {
        lock (random)
        {
            // NextDouble lies in [0,1), and it is scaled by a whole number from 0 to 1000000, so
            // the result is below 1000000 and is zero whenever the factor drawn is zero.
            return (Decimal) random.NextDouble() * Integer(0,1000000);
        }
    }
    
    public static DateTime Instant()
    {
        // Combines a random day with a random time of day taken under two separate locks, so other
        // threads' draws may fall in between.
        return Date() + Time();
    }

    public static DateTime Date()
    {
        lock (random)
        {
            // Adding 0 to 79 years to 1930 yields years 1930 to 2009, and adding 0 to 11 months
            // picks the month.
            DateTime result = new DateTime(1930,1,1);
            result = result.AddYears( random.Next(80) );
            result = result.AddMonths( random.Next(12) );
            // The day offset is bounded by the length of the month already chosen, so the result
            // never spills into the next month; a February in a leap year has 29 days, so Next(29)
            // adds 0 to 28 days and lands on day 1 to 29.
            return result.AddDays( random.Next( DateTime.DaysInMonth( result.Year, result.Month ) ) );
        }
    }

    public static TimeSpan Time()
    {
        lock (random)
        {
            // Exclusive upper bounds give hours 0 to 23 and minutes and seconds 0 to 59, so the
            // span always stays within one day.
            return new TimeSpan( random.Next(24), random.Next(60), random.Next(60) );
        }
    }

}
