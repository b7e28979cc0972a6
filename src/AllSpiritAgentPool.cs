/*
 * Groups nine GameObject references in one serializable class so Unity can store and assign them
 * together as a single field.
 */
using UnityEngine;





[System.Serializable]
public class AllSpiritAgentPool
{
    public GameObject agentPool;
    public GameObject awakeningPool;
    public GameObject chasingPool;
    public GameObject demonPool;
    public GameObject followingPool;
    public GameObject hideNSeekPool;
    public GameObject peekingPool;
    public GameObject TauntingPool;
    public GameObject wanderingPool;
}
