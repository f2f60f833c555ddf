/*
 * Builds a suffix automaton over a word-list text asset for the current language and answers
 * word-membership queries, random-word and transition lookups from it. Construction loads the
 * asset, resets the shared singleton and feeds the text one character at a time into ProcessChar,
 * either inline or on a background thread while a loading menu polls isLoaded. Contains,
 * NextState, RandomWord and WriteState then walk the states list and read nothing else. Random
 * letters are drawn separately through weighted tables chosen by Settings.language.
 */
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public class WordsController {

    /// <summary>
    /// Set false at the start of every rebuild and true only after the last character is processed;
    /// callers must wait for it before querying when loading runs asynchronously.
    /// </summary>
    public static bool isLoaded;
    private static WordsController _instance;
    /// <summary>
    /// Language the current automaton was built for; the first build always runs because _instance
    /// is still null.
    /// </summary>
    private static Settings.Language currentLanguage = default(Settings.Language);
    public static WordsController instance {
        get {
            if (_instance == null) {
                // The constructor assigns _instance itself through the nested constructor, so the
                // created object is not needed here.
                new WordsController(false);
            }
            return _instance;
        }
        set {
            _instance = value;
        }
    }

    public WordsController(bool isAsync = false) {
        // Skips reloading when the automaton for this language already exists; a language change
        // forces a full rebuild.
        if (currentLanguage == Settings.language && _instance != null) {
            return;
        }
        currentLanguage = Settings.language;

        // The nested constructor becomes the singleton; the object under construction here is left
        // unused.
        new WordsController((ResourcesController.Load("Words" + Settings.language, false) as TextAsset).text, isAsync);
    }

    public WordsController(string text, bool isAsync) {
        if (_instance != null) {
            // Empties the previous automaton's states before the singleton is replaced.
            WordsController.instance.states.Clear();
        }
        isLoaded = false;

        instance = this;
        lettersByChance = new List<string>();
        Debug.Log(Settings.language);
        switch (Settings.language) {
            case Settings.Language.English:
                lettersByChance = new List<string>(new string[]{"a", "l", "i", "s", "r",
                                                                "d", "v", "k", "w", "o",
                                                                "f", "g", "h", "t", "e",
                                                                "b", "c", "u", "n", "m",
                                                                "p", "x", "y", "j", "z",
                                                                "q"});
                break;
            case Settings.Language.Russian:
                lettersByChance = new List<string>(new string[]{"о", "а", "е", "и", "н", 
                                                                "т", "р", "с", "л", "в", 
                                                                "к", "п", "м", "у", "д", 
                                                                "я", "ы", "ь", "з", "б", 
                                                                "г", "й", "ч", "ю", "х",
                                                                "ж", "ш", "ц", "щ", "ф", 
                                                                "э", "ъ"});
                break;
        }
        // State 0 is the root: length 0 and suffix link -1, which ends the suffix-link walks in
        // ProcessChar.
        states = new List<State>();
        last = 0;

        states.Add(new State(0, -1));
        if (isAsync) {
            new LoadingMenu(delegate() { return isLoaded; }, 0);
            // The thread writes states and isLoaded while the LoadingMenu condition polls isLoaded
            // from the main thread.
            new Thread(delegate () {
                for (int i = 0; i < text.Length; i++) {
                    ProcessChar(text[i]);
                }
                Debug.Log("AsyncWordsLoaded");
                isLoaded = true;
            }).Start();
        } else {
            for (int i = 0; i < text.Length; i++) {
                ProcessChar(text[i]);
            }
            isLoaded = true;
        }
    }

    public string LetterByChance() {
        switch (Settings.language) {
            case Settings.Language.English:
                return LetterByChanceEnglish();
            case Settings.Language.Russian:
                return LetterByChanceRussian();
        }
        return string.Empty;
    }

    private string LetterByChanceRussian() {
        // Range with int bounds excludes the upper bound, so l is 0..9985; each letter owns a
        // slice as wide as its threshold, and l is shifted down past each slice. For example l =
        // 1000 fails 928, becomes 72, and 72 < 866 gives "а".
        int l = UnityEngine.Random.Range(0, 9986);
        if (l < 928) {
            return "о";
        }
        l = l - 928;
        if (l < 866) {
            return "а";
        }
        l = l - 866;
        if (l < 810) {
            return "е";
        }
        l = l - 810;
        if (l < 745) {
            return "и";
        }
        l = l - 745;
        if (l < 635) {
            return "н";
        }
        l = l - 635;
        if (l < 630) {
            return "т";
        }
        l = l - 630;
        if (l < 553) {
            return "р";
        }
        l = l - 553;
        if (l < 545) {
            return "с";
        }
        l = l - 545;
        if (l < 432) {
            return "л";
        }
        l = l - 432;
        if (l < 419) {
            return "в";
        }
        l = l - 419;
        if (l < 347) {
            return "к";
        }
        l = l - 347;
        if (l < 335) {
            return "п";
        }
        l = l - 335;
        if (l < 329) {
            return "м";
        }
        l = l - 329;
        if (l < 290) {
            return "у";
        }
        l = l - 290;
        if (l < 256) {
            return "д";
        }
        l = l - 256;
        if (l < 222) {
            return "я";
        }
        l = l - 222;
        if (l < 211) {
            return "ы";
        }
        l = l - 211;
        if (l < 190) {
            return "ь";
        }
        l = l - 190;
        if (l < 181) {
            return "з";
        }
        l = l - 181;
        if (l < 151) {
            return "б";
        }
        l = l - 151;
        if (l < 141) {
            return "г";
        }
        l = l - 141;
        if (l < 131) {
            return "й";
        }
        l = l - 131;
        if (l < 127) {
            return "ч";
        }
        l = l - 127;
        if (l < 103) {
            return "ю";
        }
        l = l - 103;
        if (l < 92) {
            return "х";
        }
        l = l - 92;
        if (l < 78) {
            return "ж";
        }
        l = l - 78;
        if (l < 77) {
            return "ш";
        }
        l = l - 77;
        if (l < 52) {
            return "ц";
        }
        l = l - 52;
        if (l < 49) {
            return "щ";
        }
        l = l - 49;
        if (l < 40) {
            return "ф";
        }
        l = l - 40;
        if (l < 17) {
            return "э";
        }
        l = l - 17;
        // Whatever remains after every slice falls through to the last letter.
        return "ъ";
    }

    private string LetterByChanceEnglish() {
        // Same scheme with a total of 472983; values below 44617 give "a", about 9.4%.
        int l = UnityEngine.Random.Range(0, 472983);
        if (l < 44617) {
            return "a";
        }
        l = l - 44617;
        if (l < 26146) {
            return "l";
        }
        l = l - 26146;
        if (l < 34551) {
            return "i";
        }
        l = l - 34551;
        if (l < 43463) {
            return "s";
        }
        l = l - 43463;
        if (l < 35274) {
            return "r";
        }
        l = l - 35274;
        if (l < 14272) {
            return "d";
        }
        l = l - 14272;
        if (l < 4106) {
            return "v";
        }
        l = l - 4106;
        if (l < 8377) {
            return "k";
        }
        l = l - 8377;
        if (l < 6128) {
            return "w";
        }
        l = l - 6128;
        if (l < 33067) {
            return "o";
        }
        l = l - 33067;
        if (l < 7104) {
            return "f";
        }
        l = l - 7104;
        if (l < 11662) {
            return "g";
        }
        l = l - 11662;
        if (l < 13199) {
            return "h";
        }
        l = l - 13199;
        if (l < 28686) {
            return "t";
        }
        l = l - 28686;
        if (l < 48722) {
            return "e";
        }
        l = l - 48722;
        if (l < 11112) {
            return "b";
        }
        l = l - 11112;
        if (l < 16645) {
            return "c";
        }
        l = l - 16645;
        if (l < 18462) {
            return "u";
        }
        l = l - 18462;
        if (l < 26497) {
            return "n";
        }
        l = l - 26497;
        if (l < 15444) {
            return "m";
        }
        l = l - 15444;
        if (l < 14564) {
            return "p";
        }
        l = l - 14564;
        if (l < 1470) {
            return "x";
        }
        l = l - 1470;
        if (l < 4726) {
            return "y";
        }
        l = l - 4726;
        if (l < 1415) {
            return "j";
        }
        l = l - 1415;
        if (l < 2382) {
            return "z";
        }
        l = l - 2382;
        if (l < 892) {
            return "q";
        }
        l = l - 892;
        // Values past the last slice fall back to "a".
        return "a";
    }

    /// <summary>
    /// Appends one character to the suffix automaton with the standard online construction: a new
    /// state of length last+1, transitions added along the suffix-link chain, and a clone when the
    /// found state's length skips ahead.
    /// </summary>
    void ProcessChar(char c) {
        states.Add(new State(states[last].len + 1, -1));
        int cur = states.Count - 1;
        int p;
        // Walks suffix links from the previous end state, pointing every state without a
        // c-transition at the new state; stops at the first state that already has one, or at -1
        // past the root.
        for (p = last; p != -1 && !states[p].next.ContainsKey(c); p = states[p].link) {
            states[p].next[c] = cur;
        }
        // No state had a c-transition, so the only suffix link possible is the root.
        if (p == -1) {
            states[cur].link = 0;
        } else {
            int q = states[p].next[c];
            // q already represents exactly the suffix ending here, so it can serve as the link
            // directly.
            if (states[p].len + 1 == states[q].len) {
                states[cur].link = q;
            } else {
                // Otherwise q is split: the clone takes length p.len+1, q's old link and a copy of
                // q's transitions, so q's own dictionary is not shared.
                states.Add(new State(states[p].len + 1, states[q].link));
                int clone = states.Count - 1;
                states[clone].next = new Dictionary<char, int>();
                foreach (KeyValuePair<char, int> pair in states[q].next) {
                    states[clone].next.Add(pair.Key, pair.Value);
                }
                // Redirects the chain's c-transitions that still lead to q onto the clone,
                // stopping at the first one that leads elsewhere.
                while (p != -1 && states[p].next[c] == q) {
                    states[p].next[c] = clone;
                    p = states[p].link;
                }
                states[q].link = clone;
                states[cur].link = clone;
            } 
        }
        // The new state is now the end of the whole processed text, where the next character
        // starts.
        last = cur;
    }

    class State {
        /// <summary>
        /// len is the longest string ending in this state and link its suffix link; next maps
        /// characters to state indices.
        /// </summary>
        public int len, link;
        public Dictionary<char, int> next;

        public State(int _len, int _link) {
            len = _len;
            link = _link;
            next = new Dictionary<char, int>();
        }
    }

    private List<State> states;
    private int last;

    public List<string> lettersByChance;

    public bool Contains(string word) {
        // Padding with spaces means a match needs " word " to occur in the loaded text, so
        // fragments inside longer words do not count. An empty word checks for two adjacent
        // spaces.
        word = " " + word + " ";
        int cur = 0;
        for (int i = 0; i < word.Length; i++) {
            if (states[cur].next.ContainsKey(word[i])) {
                cur = states[cur].next[word[i]];
                continue;
            }
            return false;
        }
        return true;
    }
 
    /// <summary>
    /// Returns a space for an empty dictionary or one holding only a space; otherwise it redraws
    /// until a non-space key comes out, so a space is never picked while another key exists.
    /// </summary>
    private char RandomSymbol(Dictionary<char, int> dic) {
        char c = ' ';
        if (dic.Count > 0) {
            if (dic.Count <= 1 && dic.ContainsKey(' ')) {
                return ' ';
            }
            do {
                // Picks the x-th key in enumeration order; x = 0 takes the first pair.
                int x = UnityEngine.Random.Range(0, dic.Count);
                foreach (KeyValuePair<char, int> pair in dic) {
                    if (x <= 0) {
                        c = pair.Key;
                        break;
                    }
                    x--;
                }
            } while (c == ' ');
        }
        return c;
    }

    /// <summary>
    /// Returns -1 when there is no transition, so callers can step the automaton one character at a
    /// time.
    /// </summary>
    public int NextState(int parentState, char path) {
        if (states[parentState].next.ContainsKey(path)) {
            return states[parentState].next[path];
        }
        return -1;
    }

    /// <summary>
    /// Debug text such as "3: 'a'&amp;5 'b'&amp;7 " listing each transition and its target state.
    /// </summary>
    public string WriteState(int state) {
        string str = state + ": ";
        foreach (KeyValuePair<char, int> pair in states[state].next) {
            str += "\'" + pair.Key + "\'&" + pair.Value + " ";
        }
        return str;
    }

    public string RandomWord() {
        string str = string.Empty;
        char c;
        // Starts after a space, the position where a word begins in the loaded text; throws if the
        // text never contains one.
        int state = states[0].next[' '];
        // Adds characters until RandomSymbol returns a space, which happens only where no other
        // transition is left.
        while ((c = RandomSymbol(states[state].next)) != ' ') {
            str += c;
            state = states[state].next[c];
        }
        return str;
    }

}
