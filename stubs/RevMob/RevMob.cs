// Stand-in for the RevMob plug-in (an ad service): the game only holds a reference to it.
public class RevMob { }
