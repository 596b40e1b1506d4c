/*
 * Plays scene1 through the same command lines the player reads. It checks start_s and
 * triple_block_s against the grid, the score and what the last frame drew. enter reaches the game
 * from the menu, and game_over forces a loss by filling column 2 under the first block. The rule
 * tests build a bare start_s, whose constructor empties the grid, and call vanish with no scene at
 * all. Positions in commands are GUI pixels counted from the top left.
 */
using UnityEngine;
using Xunit;

public class game_tests
{
  start_s game;
  gui_s gui;

  // From the menu into scene1, where the first block waits at the top of column 2.
  string enter(params string[] commands)
  {
    // The play button ignores taps in the menu's first frames, hence the wait; the last frame runs
    // scene1's Start methods, which spawn the first block.
    menu_tests.run("Android", "wait 5", "tap 240 560", "wait 1");
    game = GameObject.Find("start").GetComponent("start_s") as start_s;
    gui = GameObject.Find("gui_drawer").GetComponent("gui_s") as gui_s;
    foreach (string command in commands) player.command(command);
    return menu_tests.printed.ToString();
  }

  triple_block_s block()
  {
    return GameObject.Find("triple_block(Clone)").GetComponent("triple_block_s") as triple_block_s;
  }

  // Column 2 filled below the first block, so that it lands at once and the next one has no room.
  string game_over(params string[] commands)
  {
    enter();
    // Rows 3 to 11 alternate 1 and 0, so no three equal gems line up, and the first block, at rows
    // 0 to 2, lands on its next drop. Its gems then fill the spawn cells, so new_block ends the
    // game.
    for (int r = 3; r < 12; r++) game.field[2, r] = r % 2;
    block().gem = new[] { 2, 3, 4 };
    game.score = 7;
    foreach (string command in commands) player.command(command);
    return menu_tests.printed.ToString();
  }

  [Fact]
  public void steering_moves_turns_and_drops_the_block()
  {
    enter("tap 180 750");
    Assert.Equal(3, block().column);
    player.command("hold 180 750 11");
    Assert.Equal(5, block().column);
    player.command("tap 60 750");
    Assert.Equal(4, block().column);
    block().gem = new[] { 0, 1, 2 };
    player.command("tap 420 750");
    // Turning moves the bottom gem to the top: {0, 1, 2} becomes {2, 0, 1}.
    Assert.Equal(new[] { 2, 0, 1 }, block().gem);
    player.command("hold 420 600 4");
    Assert.Equal(5, block().row);
    // Gem value 1 is now the bottom gem, at row 5 + 2 = 7 of column 4: x = 90 + 4*50 = 290 and y =
    // 100 + 7*50 = 450.
    Assert.Contains("gui_s.gem_image[1] 290 450 50 50", engine.drawn);
  }

  [Fact]
  public void moves_are_blocked_by_the_wall_and_by_gems()
  {
    enter("hold 60 750 12");
    Assert.Equal(0, block().column);
    // This gem fills one of the three cells that free checks in column 1, so the move right is
    // refused.
    game.field[1, 2] = 0;
    player.command("tap 180 750");
    Assert.Equal(0, block().column);
  }

  [Fact]
  public void each_new_block_takes_the_preview_and_the_preview_changes()
  {
    enter();
    bool changed = false;
    for (int round = 0; round < 2; round++)
    {
      gui.index1 = 0; gui.index2 = 1; gui.index3 = 0;
      block().gem = new[] { 0, 1, 0 };
      player.command("hold 420 600 " + (9 - 3 * round));
      Assert.Equal(new[] { 0, 1, 0 }, block().gem);
      Assert.Equal(0, block().row);
      changed |= gui.index1 != 0 || gui.index2 != 1 || gui.index3 != 0;
    }
    Assert.True(changed);
  }

  [Fact]
  public void a_line_vanishes_the_gems_above_fall_and_the_score_counts_it()
  {
    enter();
    game.field[0, 11] = 0;
    game.field[1, 11] = 0;
    block().gem = new[] { 1, 2, 0 };
    player.command("hold 420 600 9");
    // The block lands in rows 9 to 11 of column 2. Its bottom 0 completes three 0s across row 11,
    // which vanish, and the 1 and 2 above fall one row, scoring 3.
    Assert.Equal(new[] { -1, -1, 1, 2 }, new[] { game.field[0, 11], game.field[1, 11], game.field[2, 10], game.field[2, 11] });
    Assert.Equal(3, game.score);
    Assert.Contains("gui_s.gem_image[2] 190 650 50 50", engine.drawn);
    Assert.Contains("\"3\" 90 50 300 50", engine.drawn);
  }

  [Theory]
  [InlineData(1, 0)]
  [InlineData(0, 1)]
  [InlineData(1, 1)]
  [InlineData(1, -1)]
  public void three_in_any_direction_vanish(int dx, int dy)
  {
    start_s rules = new start_s();
    for (int i = 0; i < 3; i++) rules.field[1 + dx * i, 5 + dy * i] = 4;
    rules.vanish();
    Assert.Equal(3, rules.score);
    Assert.Equal(-1, rules.field[1 + dx, 5 + dy]);
  }

  [Fact]
  public void two_equal_gems_stay_and_a_chain_after_a_fall_counts_too()
  {
    start_s rules = new start_s();
    rules.field[0, 11] = rules.field[1, 11] = 1;
    rules.vanish();
    Assert.Equal(0, rules.score);
    // the 3s down column 2 vanish; the 2 above them falls beside the two 2s of row 11
    start_s chain = new start_s();
    chain.field[0, 11] = chain.field[1, 11] = 2;
    chain.field[2, 11] = chain.field[2, 10] = chain.field[2, 9] = 3;
    chain.field[2, 8] = 2;
    chain.vanish();
    // The three 3s score 3 in the first pass; in the second pass the fallen 2 makes three 2s
    // across row 11, scoring 3 more.
    Assert.Equal(6, chain.score);
    Assert.Equal(-1, chain.field[2, 11]);
  }

  [Fact]
  public void game_over_stops_the_controls_and_shows_its_buttons()
  {
    game_over("tap 420 600", "wait 1");
    Assert.Null(GameObject.Find("triple_block(Clone)"));
    Assert.All(GameObject.Find("gui_drawer").components.FindAll(c => !(c is gui_s)), c => Assert.False(((Behaviour)c).enabled));
    Assert.Contains("menu_button_s.image 0 686 120 114", engine.drawn);
    Assert.Contains("rateme_button_s.image 360 686 120 114", engine.drawn);
    Assert.Contains("submit_button_s.image 144 360 192 200 scale 0.9", engine.drawn);
  }

  [Fact]
  public void submit_sends_the_score_to_the_leaderboard()
  {
    string output = game_over("tap 420 600", "tap 240 460");
    Assert.EndsWith("leaderboard: 7\n", output);
    Assert.Contains("submit_button_s.leaderboard_text 326.4 440 153.6 50 scale 0.9", engine.drawn);
  }

  [Theory]
  [InlineData("tap 60 743", "ad hidden\nloaded scene_menu\n")]
  [InlineData("tap 420 743", "open market://details?id=com.example.shiningcubes\n")]
  public void game_over_menu_and_rate_me(string tap, string printed)
  {
    Assert.Contains(printed, game_over("tap 420 600", tap));
  }
}
