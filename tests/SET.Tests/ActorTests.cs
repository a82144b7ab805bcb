/*
 * Checks initiative rolls on Actor objects built without any window. It covers how ties between
 * equal rolls are broken by base initiative through Sort and list sorting, and that rolls made
 * back to back do not all come out the same.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace SET.Tests
{
    public class ActorTests
    {
        /// <summary>
        /// Builds an actor over a new 10 HP character; initiative is the value the actor holds
        /// before any roll.
        /// </summary>
        private static Actor Actor(decimal baseInitiative, decimal initiative)
        {
            return new Actor(Session.Character("A", "", 10, baseInitiative), initiative, 0);
        }

        // Every roll of the actor meets exactly one other actor already holding that initiative.
        private static Actor[] RollAgainstEveryValue(Actor actor, decimal othersBase)
        {
            // The others hold BaseInitiative + 1 through + 20, which is the whole range a roll may
            // land in, so Single finds exactly one match whatever the roll.
            Actor[] others = Enumerable.Range(1, 20).Select(i => Actor(othersBase, actor.BaseInitiative + i)).ToArray();
            actor.RollInitiative(others.Concat(new[] { actor }).ToArray());
            return new[] { actor, others.Single(o => o.Initiative == actor.Initiative) };
        }

        [Fact]
        public void InitiativeTiesGoToTheHigherBaseInitiative()
        {
            // Base 4 beats the others' base 2, so the rolling actor gets Sort 0 and its rival 1.
            // With base -1 the values swap, and List.Sort puts the rival first.
            Actor[] tie = RollAgainstEveryValue(Actor(4, 0), 2);
            Assert.Equal(new[] { 0m, 1m }, tie.Select(a => a.Sort));

            tie = RollAgainstEveryValue(Actor(-1, 0), 2);
            Assert.Equal(new[] { 1m, 0m }, tie.Select(a => a.Sort));
            List<Actor> order = tie.ToList();
            order.Sort();
            Assert.Equal(new[] { tie[1], tie[0] }, order);
        }

        [Fact]
        public void RollsInQuickSuccessionDiffer()
        {
            Actor[] actors = Enumerable.Range(0, 10).Select(i => Actor(0, 0)).ToArray();
            foreach (Actor a in actors)
            {
                a.RollInitiative(new Actor[0]);
            }
            // Ten equal d20 rolls would have odds of 1 in 20^9, so a single distinct value means
            // the rolls were not independent.
            Assert.True(actors.Select(a => a.Initiative).Distinct().Count() > 1);
        }
    }
}
