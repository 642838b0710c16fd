// Stand-in for the AdColony plug-in's zone type (an ad service): the game only stores it.
public enum ADCVideoZoneType { }
