/*
 * Tests InventoryItem within the TestCase framework, building new GameObjects and Inventory
 * instances in each test so the tests share no state.
 */
using UnityEngine;

public class TestInventoryItem : TestCase
{
    public TestInventoryItem()
    {
    }

    public override void Run()
    {
        this.BeginTestCase("Inventory Item Testing");

        this.Construction();
        this.IsEquippedToSameObjectAndSlot();

        this.EndTestCase();
    }

    private void Construction()
    {
        this.BeginTest("Construction");

        var gameObject = new GameObject();
        var inventory = new Inventory(gameObject, 3);
        var item = new InventoryItem(inventory, 0, "Fake Item", 1);
        this.AssertIsNotNull(item);
        // The remote member is expected to be filled in by the constructor itself, with no further
        // setup.
        this.AssertIsNotNull(item.remote);

        this.EndTest();
    }

    private void IsEquippedToSameObjectAndSlot()
    {
        this.BeginTest("Is Equiped To Same Object And Slot");

        var gameObject1 = new GameObject();
        var gameObject2 = new GameObject();
        var inventory1 = new Inventory(gameObject1, 3);
        var inventory2 = new Inventory(gameObject2, 3);

        var item1a = new InventoryItem(inventory1, 0, "Item 1A", 1);
        var item2a = new InventoryItem(inventory2, 0, "Item 2A", 1);
        // The two inventories belong to different GameObjects, so slot 0 of each is no match.
        this.AssertIsFalse(item1a.IsEquippedToSameObjectAndSlot(item2a));

        // Same inventory as item1a, so the GameObject matches, but slot 1 differs from slot 0; the
        // method must therefore need both object and slot to match.
        var item1c = new InventoryItem(inventory1, 1, "Item 1C", 1);
        this.AssertIsFalse(item1a.IsEquippedToSameObjectAndSlot(item1c));

        this.EndTest();
    }
}
