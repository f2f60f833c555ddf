/*
 * Checks the rules that Settings keeps for records, stars, skills, texts and language, and how
 * WordsController holds and walks its dictionary. Each test begins with Play.Start, which clears
 * PlayerPrefs. Tests that switch the language set English again at the end, because the setting is
 * static and shared with later tests.
 */
using System;
using UnityEngine;
using Xunit;

/// The rules that Settings and WordsController keep.
public class RulesTests {
    [Fact]
    public void Records_keep_the_best_words_and_points() {
        Play.Start();
        Settings.location = Settings.Location.Castle2;
        Settings.level = 4;
        Settings.SetRecordWords(0);
        // Of 0, 7 and 9 the record ends at 7: a lower word count is better, and 0 does not stand
        // as a record.
        Settings.SetRecordWords(7);
        Settings.SetRecordWords(9);
        Assert.Equal(7, Settings.GetRecordWords(Settings.Location.Castle2, 4));
        Settings.SetRecordPoints(300);
        Settings.SetRecordPoints(200);
        Assert.Equal(300, Settings.GetRecordPoints(Settings.Location.Castle2, 4));
        // A level with no record set reads as 0.
        Assert.Equal(0, Settings.GetRecordPoints(Settings.Location.Castle2, 5));
    }

    [Fact]
    public void Stars_pass_only_the_improvement_to_the_group() {
        Play.Start();
        Settings.location = Settings.Location.Castle1;
        Settings.level = 0;
        int ends = 0;
        Settings.SetRecordStars(2, () => ends++);
        // StarsProgress gains only the improvement: 2 from the first call, nothing from the worse
        // 1, then 1 more from 3. The callback runs on every call.
        Settings.SetRecordStars(1, () => ends++);
        Assert.Equal(2, PlayerPrefs.GetInt("StarsProgress"));
        Assert.Equal(2, Settings.GetRecordStars(Settings.Location.Castle1, 0));
        Settings.SetRecordStars(3, () => ends++);
        Assert.Equal(3, PlayerPrefs.GetInt("StarsProgress"));
        Assert.Equal(3, ends);
    }

    [Fact]
    public void Skill_count_never_goes_below_zero() {
        Play.Start();
        // A count of 0 cannot go down by 1. Later, −3 from 2 is refused and leaves 2, while −2
        // reaches exactly 0.
        Assert.False(Settings.AddSkillCount("Skill1", -1));
        Assert.True(Settings.AddSkillCount("Skill1", 2));
        Assert.False(Settings.AddSkillCount("Skill1", -3));
        Assert.True(Settings.AddSkillCount("Skill1", -2));
        Assert.Equal(0, Settings.GetSkillCount("Skill1"));
    }

    [Fact]
    public void Texts_follow_the_language_and_fall_back_to_null() {
        Play.Start();
        Assert.Equal("Options", Settings.GetText("Options"));
        // A key with no text gives a fallback string in each language, not null or an exception.
        Assert.Equal("Null", Settings.GetText("NoSuchKey"));
        Settings.language = Settings.Language.Russian;
        Assert.Equal("Опции", Settings.GetText("Options"));
        Assert.Equal("Ашибачке", Settings.GetText("NoSuchKey"));
        // The game's font keeps Cyrillic letters at Latin codes.
        Assert.Equal("lpt 7", Settings.TranslateText("кот 7"));
        // With these arguments the text is returned unchanged.
        Assert.Equal("кот", Settings.TranslateText("кот", true, Settings.Language.English));
        Settings.language = Settings.Language.English;
    }

    [Fact]
    public void Language_is_taken_from_the_system_once_then_kept() {
        Play.Start();
        PlayerPrefs.DeleteAll();
        Environment.SetEnvironmentVariable("LANG", "uk_UA.UTF-8");
        // With PlayerPrefs cleared, the language comes from LANG; after LANG changes, the first
        // answer is still kept.
        Assert.Equal(Settings.Language.Russian, Settings.language);
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Assert.Equal(Settings.Language.Russian, Settings.language);
        Settings.language = Settings.Language.English;
    }

    [Fact]
    public void Dictionary_knows_whole_words_and_walks_them() {
        Play.Start();
        WordsController words = WordsController.instance;
        Assert.True(words.Contains("viking"));
        // Prefixes and suffixes of a word are not words themselves.
        Assert.False(words.Contains("vik"));
        Assert.False(words.Contains("iking"));
        string word = words.RandomWord();
        Assert.NotEmpty(word);
        Assert.True(words.Contains(word));
        // A state above 0 means the walk can go on; a character that leads nowhere gives −1.
        int state = words.NextState(words.NextState(0, ' '), 'v');
        Assert.True(state > 0);
        Assert.Equal(-1, words.NextState(state, '#'));
    }

    [Fact]
    public void Letters_are_drawn_in_their_shares() {
        Play.Start();
        int r = 0;
        for (int i = 0; i < 10000; i++)
            if (WordsController.instance.LetterByChance() == "r")
                r++;
        // "r" has 35274 of 472983, about 7.5%.
        Assert.InRange(r, 500, 1000);
    }

    [Fact]
    public void Dictionary_is_rebuilt_when_the_language_changes() {
        Play.Start();
        Assert.True(WordsController.instance.Contains("cat"));
        Settings.language = Settings.Language.Russian;
        // Building a new WordsController replaces the shared instance with the dictionary for the
        // current language; the last one brings back English for later tests.
        new WordsController(false);
        Assert.True(WordsController.instance.Contains("кот"));
        Assert.False(WordsController.instance.Contains("cat"));
        Settings.language = Settings.Language.English;
        new WordsController(false);
    }
}
