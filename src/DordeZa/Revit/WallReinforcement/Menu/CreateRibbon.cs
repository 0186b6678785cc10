/*
 * Builds the add-in's ribbon entries as IMenuItem values but does not place them; the caller
 * decides where and in what order they go. Each public method wraps one or more command classes,
 * chosen by generic type argument, in a single push button, a stack of three buttons, or a stack
 * that mixes a button with pulldowns. Every item is made through one Ribbon.Menu built from the
 * MenuBuilder given to the constructor, so that builder must be ready before any method runs. The
 * order of each Items list is the order in which the children are handed over.
 */
using DordeZa.Revit.WallReinforcement.Commands;
using DordeZa.Revit.MenuBuilder.Ribbon;
using Ribbon = DordeZa.Revit.MenuBuilder.Ribbon;
using System.Collections.Generic;

namespace DordeZa.Revit.WallReinforcement.Menu;

public class CreateRibbon
{
    /// <summary>
    /// Kept only to build _menu; every item below is created through _menu, so all of them share
    /// this builder.
    /// </summary>
    Ribbon.MenuBuilder _menuBuilder;
    Ribbon.Menu _menu;
    public CreateRibbon(Ribbon.MenuBuilder menuBuilder)
    {
        _menuBuilder = menuBuilder;
        _menu = new Ribbon.Menu(_menuBuilder);
    }


    /// <summary>
    /// Returns a lone push button rather than a stack, unlike the update, delete, solid,
    /// configuration and face methods.
    /// </summary>
    public IMenuItem CreateReinfInsertMenuItem()
    {
        return _menu.CreatePushItem<cCreateWallReinforcement>();
    }

    public IMenuItem CreateReinfModifyMenuItem()
    {
        return _menu.CreatePushItem<cModifyWallReinforcement>();
    }

    /// <summary>
    /// Groups the three update commands under the stack name "updateReinforcement": full update,
    /// partial update, then update by the command named cUpdateByDCWallReinforcement.
    /// </summary>
    public IMenuItem CreateReinfUpdateMenuItem()
    {
        return _menu.CreateStackMenuItem(new StackMenuItem()
        {
            Name = "updateReinforcement",
            Items = new List<IMenuItem>()
            {
                _menu.CreatePushItem<cUpdateWallReinforcement>(),
                _menu.CreatePushItem<cPartialUpdateWallReinforcement>(),
                _menu.CreatePushItem<cUpdateByDCWallReinforcement>(),
            }
        });
    }

    public IMenuItem CreateReinfDeleteMenuItem()
    {
        return _menu.CreateStackMenuItem(new StackMenuItem()
        {
            Name = "deleteReinforcement",
            Items = new List<IMenuItem>()
            {
                _menu.CreatePushItem<cDeleteWallReinforcement>(),
                _menu.CreatePushItem<cDeleteOnlyWallReinforcement>(),
                _menu.CreatePushItem<cSelectHideIsolate>(),
            }
        });
    }

    /// <summary>
    /// ShowMenuItemTitle is false here and in CreateFaceRebarItem, while the other stacks leave it
    /// unset.
    /// </summary>
    public IMenuItem CreateReinfSolidMenuItem()
    {
        return _menu.CreateStackMenuItem(new StackMenuItem()
        {
            Name = "solidReinforcement",
            ShowMenuItemTitle = false,
            Items = new List<IMenuItem>()
            {
                _menu.CreatePushItem<cCreateReinforcementSolid>(),
                _menu.CreatePushItem<cCreateSelectedReinforcementSolid>(),
                _menu.CreatePushItem<cCreateReinforcementSolidbyHost>(),
            }
        });
    }

    /// <summary>
    /// Mixes a push button with two pulldowns built directly as PulldownMenuItem objects; their
    /// children use small images, and the settings pulldown uses two separators (passed null) to
    /// split paths, family loading and help.
    /// </summary>
    public IMenuItem CreateReinfConfigMenuItem()
    {
        return _menu.CreateStackMenuItem(new StackMenuItem()
        {
            Name = "configuration",
            Items = new List<IMenuItem>()
            {
                _menu.CreatePushItem<cWallLink>(),
                #region Paths and Setup
                new PulldownMenuItem()
                {
                    Name = "configsPullDown",
                    Items = new List<IMenuItem>()
                    {
                        _menu.CreatePushItem<cWallReinforcementConfigurator>(),
                        _menu.CreatePushItem<cFaceRebarConfigs>(),
                    },
                    UseSmallImagesForChildItems = true
                },

                new PulldownMenuItem()
                {
                    Name = "settingsPullDown",
                    Items = new List<IMenuItem>()
                    {
                        _menu.CreatePushItem<cConfigurePaths>(),
                        _menu.CreateSeparator(null),
                        _menu.CreatePushItem<cLoadFamilies>(),
                        _menu.CreateSeparator(null),
                        _menu.CreatePushItem<cEHelp>(),
                    },
                    UseSmallImagesForChildItems = true
                }
                #endregion
            }
        });
    }

    /// <summary>
    /// Stacks the three face-based rebar commands in the same order the dockable menu lists them.
    /// </summary>
    public IMenuItem CreateFaceRebarItem()
    {
        return _menu.CreateStackMenuItem(new StackMenuItem()
        {
            Name = "faceRebar",
            ShowMenuItemTitle = false,
            Items = new List<IMenuItem>()
                {
                    _menu.CreatePushItem<cCreateRebarByFace>(),
                    _menu.CreatePushItem<cCreateRebarBetweenFaces>(),
                    _menu.CreatePushItem<cCreateRebarFromFace>(),
                }
        });
    }
}
