// Shared.UIConstants is a namespace: the files name its members as UIConstants.X and Colors.X.
global using UIConstants = GalviDex.Shared.UIConstants;
global using Colors = GalviDex.Shared.UIConstants.Colors;
