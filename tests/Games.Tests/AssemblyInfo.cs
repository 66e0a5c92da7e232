using Xunit;

// The games' tests create MonoGame games, SDL windows and static game state: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
