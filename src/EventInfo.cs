/*
 * Holds an event's named integer arguments, such as a dot's xCoor and yCoor.
 */
using System.Collections.Generic;

public class EventInfo {
    public Dictionary<string, int> eventInteger = new Dictionary<string, int>();
}
