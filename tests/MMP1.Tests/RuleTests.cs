/*
 * Checks the game's rules by driving its real classes: items taken in order up to the win, hits on
 * the player with a grace period and the last heart, how each customer reacts to shelf hitboxes,
 * walls and shelves in chase or scatter, hiding at a can, and asset loads that fail. The three
 * enemy classes differ in sprite field and collision method names, so one helper builds any of
 * them as dynamic, and collision methods are found by name through reflection. Tests that need a
 * running game use a Session, disposed when the test ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using SFML.Graphics;
using SFML.System;
using Xunit;

namespace MMP1.Tests;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// Puts the player's sprite 30 to the left of and 20 above the target's top-left corner. The
    /// first check in the item test sets the same offset by hand.
    /// </summary>
    private static void Touch(Player player, FloatRect bounds) =>
        player.player.Position = new Vector2f(bounds.Left - 30, bounds.Top - 20);

    [Fact]
    public void ItemsAreTakenInOrderAndEachPutsTheNextInItsPlace()
    {
        // Collision.gameWon is static and shared by every test, so statics are reset before any
        // setup.
        Internal.ResetStatics();
        var player = new Player();
        player.Initialize();
        var item = new Item();
        item.Initialize();
        var items = new[] { item.item1, item.item2, item.item3, item.item4, item.item5, item.item6 };
        // places[i] is where items[i + 1] must appear once items[i] is taken. For example, taking
        // item1 (i = 0) sends item2 to (205, 65).
        var places = new[] { new Vector2f(205, 65), new Vector2f(365, 95), new Vector2f(275, 320), new Vector2f(545, 140), new Vector2f(180, 440) };

        // The next item is not there before its turn.
        player.player.Position = places[0] - new Vector2f(30, 20);
        Collision.CollisionWithItems(player, item);
        // (-400, -400) is where an item waits before its turn. Taken items are sent there too.
        Assert.Equal(new Vector2f(-400, -400), item.item2.Position);

        // Takes item1 to item5 in turn. Each one is parked, the next one appears at its place, and
        // the game is still not won.
        for (var i = 0; i < 5; i++)
        {
            Touch(player, items[i].GetGlobalBounds());
            Collision.CollisionWithItems(player, item);
            Assert.Equal(new Vector2f(-400, -400), items[i].Position);
            Assert.Equal(places[i], items[i + 1].Position);
            Assert.False(Collision.gameWon);
        }

        // Unlike the others, item6 is not parked. It moves to (170, 10) and sets gameWon.
        Touch(player, item.item6.GetGlobalBounds());
        Collision.CollisionWithItems(player, item);
        Assert.Equal(new Vector2f(170, 10), item.item6.Position);
        Assert.True(Collision.gameWon);
    }

    [Fact]
    public void AHitGivesA200MsGraceAndTheLastHeartEndsTheGameWhereItWasLost()
    {
        using var session = new Session();
        var hearts = session.Get<Lifes>().hearts;
        var first = hearts[0];
        // Each enemy's bounds are read once, before anything moves, so every Hit touches the same
        // fixed rectangles.
        var enemies = new[] { session.Get<Enemy>().GetBounds(), session.Get<Enemy2>().GetBounds(), session.Get<Enemy3>().GetBounds() };
        new Collision().Initialize();

        // The first enemy comes from Game's static fields, while Enemy2 and Enemy3 come from the
        // session.
        void Hit(int enemy)
        {
            Touch(session.Player, enemies[enemy]);
            Collision.PlayerEnemyGameOver(Game.player, Game.enemy, session.Get<Enemy2>(), session.Get<Enemy3>(), hearts, session.Window);
        }

        var clock = Stopwatch.StartNew();
        // The first hit removes hearts[0], leaving two. It sets isHurt and sends the player back
        // to startPosition.
        Hit(0);
        Assert.Equal(2, hearts.Count);
        Assert.DoesNotContain(first, hearts);
        Assert.True(Collision.isHurt);
        Assert.Equal(session.Player.startPosition, session.Player.player.Position);
        // A second hit while isHurt is still set costs no heart.
        Hit(1);
        Assert.Equal(2, hearts.Count);

        Assert.True(Display.Wait(() => !Collision.isHurt), "the grace did not end");
        // The grace lasts about 200 ms. The range from 195 to 1500 allows for timer and scheduling
        // slack.
        Assert.InRange(clock.ElapsedMilliseconds, 195, 1500);
        Hit(1);
        Assert.Single(hearts);

        Assert.True(Display.Wait(() => !Collision.isHurt), "the grace did not end");
        // Losing the last heart empties the list and sets gameEnded. The player is not sent back
        // to start.
        Hit(2);
        Assert.Empty(hearts);
        Assert.True(Collision.gameEnded);
        Assert.NotEqual(session.Player.startPosition, session.Player.player.Position);
    }

    /// <summary>
    /// Number 1 builds an Enemy and 2 an Enemy2; any other number builds an Enemy3. Each one gets a
    /// fresh player, and the sprite field that matches its class is returned alongside it.
    /// </summary>
    private static (dynamic enemy, Sprite sprite) NewEnemy(int number)
    {
        var player = new Player();
        player.Initialize();
        dynamic enemy = number switch { 1 => new Enemy(player), 2 => new Enemy2(player), _ => new Enemy3(player) };
        enemy.Initialize();
        Sprite sprite = number switch { 1 => enemy.enemySprite, 2 => enemy.enemySprite2, _ => enemy.enemySprite3 };
        return (enemy, sprite);
    }

    /// <summary>
    /// Parses the name into the enum type of this enemy's own currentState field, so the same
    /// helper serves every class. A name that is not a member of that enum throws.
    /// </summary>
    private static void SetState(dynamic enemy, string state) =>
        enemy.currentState = (dynamic)Enum.Parse(((object)enemy.currentState).GetType(), state);

    /// <summary>Moves the enemy so that its hitbox's top-left corner lies just inside the box.</summary>
    private static void Overlap(dynamic enemy, Sprite sprite, FloatRect box)
    {
        // For example, with the box at (100, 50) and the hitbox at (80, 40), the sprite moves by
        // (21, 11). The hitbox corner then sits at (101, 51).
        FloatRect bounds = enemy.GetBounds();
        sprite.Position += new Vector2f(box.Left + 1 - bounds.Left, box.Top + 1 - bounds.Top);
    }

    /// <summary>
    /// Calls the public static Collision method with the enemy first and the lists after it. An
    /// exception inside the call arrives wrapped in TargetInvocationException.
    /// </summary>
    private static void Collide(string method, dynamic enemy, params object[] lists) =>
        typeof(Collision).GetMethod(method).Invoke(null, new object[] { enemy }.Concat(lists).ToArray());

    [Theory]
    [InlineData(1, "Top", 0f, -0.5f)]
    [InlineData(1, "Bottom", 0f, 0.5f)]
    [InlineData(1, "Left", -0.5f, 0f)]
    [InlineData(1, "Right", 0.5f, 0f)]
    [InlineData(2, "Top", 0f, -0.5f)]
    [InlineData(2, "Bottom", 0f, 0.5f)]
    [InlineData(2, "Left", -0.5f, 0f)]
    [InlineData(2, "Right", 0.5f, 0f)]
    [InlineData(3, "Top", 0f, -0.5f)]
    [InlineData(3, "Bottom", 0f, 0.5f)]
    [InlineData(3, "Left", -0.5f, 0f)]
    [InlineData(3, "Right", 0.5f, 0f)]
    public void EachHitboxListPushesAChasingCustomerItsWayAndLeavesAScatteringOneAlone(int number, string side, float x, float y)
    {
        var (enemy, sprite) = NewEnemy(number);
        var hitbox = new Hitbox();
        hitbox.Initialize();
        var list = (List<RectangleShape>)typeof(Hitbox).GetField("hitBoxList" + side).GetValue(hitbox);
        // Only the Top list has no suffix. Number 2 with Left gives field hitBoxListLeft and
        // method Enemy2CollisionWithShelvesLeft.
        var method = $"Enemy{number}CollisionWithShelves{(side == "Top" ? "" : side)}";
        Overlap(enemy, sprite, list[0].GetGlobalBounds());

        SetState(enemy, "Scatter");
        Collide(method, enemy, list);
        // A customer in scatter overlapping the hitbox is not flagged.
        Assert.False(enemy.isCollision);

        SetState(enemy, "Chase");
        Collide(method, enemy, list);
        Assert.True(enemy.isCollision);
        // In chase, the push is 0.5 away from the hitbox side, along a single axis.
        Assert.Equal(x, enemy.moveBackX);
        Assert.Equal(y, enemy.moveBackY);

        var before = sprite.Position;
        enemy.Update(0f);
        // With Update(0f), the sprite still moves by exactly the push, so moveBack is not scaled
        // by the elapsed time.
        Assert.Equal(before + new Vector2f(x, y), sprite.Position);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void AScatteringCustomerTurnsBackAtAWallOrShelfAndAChasingOneDoesNot(int number)
    {
        var (enemy, sprite) = NewEnemy(number);
        var borders = new BorderManager();
        borders.Initialize();
        var shelves = new ShelvesManager();
        shelves.Initialize();
        Vector2f direction = enemy.moveDirection;
        // The test uses borderList[3] as its single wall.
        var wall = new List<RectangleShape> { borders.borderList[3] };
        Overlap(enemy, sprite, wall[0].GetGlobalBounds());

        SetState(enemy, "Chase");
        Collide($"Enemy{number}CollisionWithBorder", enemy, wall);
        Assert.Equal(direction, enemy.moveDirection);

        SetState(enemy, "Scatter");
        Collide($"Enemy{number}CollisionWithBorder", enemy, wall);
        // Each contact in scatter flips the current direction, so the following checks alternate.
        // At this point the direction is -d, the shelf sprite flips it back to d, and the checkout
        // flips it to -d again.
        Assert.Equal(direction * -1, enemy.moveDirection);

        var shelf = new List<Sprite> { shelves.shelveList[20] };
        var checkout = new List<RectangleShape> { shelves.shelveList2[2] };
        Overlap(enemy, sprite, shelf[0].GetGlobalBounds());
        Collide($"Enemy{number}CollisionWithShelvesInScatter", enemy, shelf, new List<RectangleShape>());
        Assert.Equal(direction, enemy.moveDirection);
        Overlap(enemy, sprite, checkout[0].GetGlobalBounds());
        Collide($"Enemy{number}CollisionWithShelvesInScatter", enemy, new List<Sprite>(), checkout);
        Assert.Equal(direction * -1, enemy.moveDirection);

        // Two walls at a corner, or two shelf pieces, at once turn it back all the same.
        Overlap(enemy, sprite, new FloatRect { Left = 915, Top = 480 });
        // Two walls overlapping together flip the direction once, from -d back to d, not twice.
        Collide($"Enemy{number}CollisionWithBorder", enemy, new List<RectangleShape> { borders.borderList[3], borders.borderList[1] });
        Assert.Equal(direction, enemy.moveDirection);
        Overlap(enemy, sprite, new FloatRect { Left = 320, Top = 305 });
        // Likewise, two shelf pieces flip it once, from d to -d. Two flips would leave it
        // unchanged.
        Collide($"Enemy{number}CollisionWithShelvesInScatter", enemy, shelves.shelveList.GetRange(10, 2), new List<RectangleShape>());
        Assert.Equal(direction * -1, enemy.moveDirection);
    }

    [Fact]
    public void HidingAndComingBackEachTake200MsAndNeedACan()
    {
        using var session = new Session();
        var player = session.Player;

        // Space away from every can does nothing: the hide timer does not start.
        var hideTimer = (System.Timers.Timer)typeof(Player).GetField("hideTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(player);
        session.Hold("space", 1);
        Assert.False(hideTimer.Enabled);
        Assert.False(player.isHidden);

        // PlaceBounds(278, -10) sets the player's place for the can checks, and two frames pass
        // before any key is pressed.
        session.PlaceBounds(278, -10);
        session.Frames(2);
        // Space should hide and q should bring the player back. Each key is held until isHidden
        // changes, which must take 195 to 1500 ms, then released before the next key.
        foreach (var (key, hidden) in new[] { ("space", true), ("q", false) })
        {
            session.Press(key);
            var clock = Stopwatch.StartNew();
            Assert.True(session.FramesUntil(() => player.isHidden == hidden));
            Assert.InRange(clock.ElapsedMilliseconds, 195, 1500);
            session.Release(key);
        }
    }

    [Theory]
    [InlineData("LoadTexture", "Textures")]
    [InlineData("LoadSound", "Sounds")]
    [InlineData("LoadMusic", "Music")]
    [InlineData("LoadFont", "Fonts")]
    public void AFileThatCannotBeLoadedThrowsAndStoresNothing(string load, string cache)
    {
        // Invoke wraps the loader's exception, so TargetInvocationException is expected rather
        // than the loader's own exception.
        Assert.Throws<TargetInvocationException>(() => Internal.Call("AssetManager", load, "Missing", "./Assets/missing.png"));
        // The cache named by the second parameter must not gain a "Missing" entry.
        Assert.False(Internal.Cache(cache).Contains("Missing"));
    }
}
