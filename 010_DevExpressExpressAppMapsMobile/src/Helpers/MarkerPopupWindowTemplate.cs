/*
 * Builds the popup view shown for a map marker. Create fills the view config with its id, five
 * parameters the popup expects from the caller, a modal platform rule, auto width and height, an
 * OnShow script and the components. The components are one stack panel holding a title label bound
 * to the marker's title and a button that opens the marker object's detail view. The button
 * caption comes from localized messages, and the CustomizeLocalizedValue event can override it
 * before it is placed. The builder methods are virtual, so subclasses can swap out parts.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Utils;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Maps.Mobile.Helpers {
    public class MarkerPopupWindowTemplate : ViewConfig, ISupportLocalizationCustomization {
        /// <summary>
        /// Like Height and Width, the value is kept in the config's own keyed store through the
        /// indexer, under the same key as its JSON name.
        /// </summary>
        [JsonProperty(PropertyName = "closeOnOutsideClick")]
        public bool CloseOnOutsideClick {
            get { return TryGetValue<bool>("closeOnOutsideClick"); }
            set { this["closeOnOutsideClick"] = value; }
        }
        [JsonProperty(PropertyName = "height")]
        public string Height {
            get { return TryGetValue<string>("height"); }
            set { this["height"] = value; }
        }
        [JsonProperty(PropertyName = "width")]
        public string Width {
            get { return TryGetValue<string>("width"); }
            set { this["width"] = value; }
        }

        /// <summary>
        /// Each call assigns new lists to Params, Platforms and Components and does not add to the
        /// existing ones.
        /// </summary>
        public void Create(string viewId) {
            Type = "view";
            Id = viewId;

            // The component expressions read these by name as $model.marker,
            // $model.isShowDetailsEnabled, $model.detailViewId, $model.currentObjectId and
            // $model.keyPropertyName, so renaming a parameter breaks its binding.
            Params = new List<Parameter>();
            Params.Add(
                new Parameter() {
                    Name = "marker",
                    Type = "object"
                });
            Params.Add(
                new Parameter() {
                    Name = "isShowDetailsEnabled",
                    Type = "boolean"
                });
            Params.Add(
                new Parameter() {
                    Name = "detailViewId",
                    Type = "string"
                });
            Params.Add(
                new Parameter() {
                    Name = "currentObjectId",
                    Type = "string"
                });
            Params.Add(
                new Parameter() {
                    Name = "keyPropertyName",
                    Type = "string"
                });

            Platforms = new List<Platform>();
            // Modal is a property of this module's Platform subclass, so the popup rule is
            // serialized with modal set to true.
            Platforms.Add(new PlatformWithModalSupport() { Name = "PopupEmptyRule", Layout = "empty", Modal = true});

            CloseOnOutsideClick = true;
            AssignOnShow();
            Width = "auto";
            Height = "auto";
            Components = CreateComponents();
        }

        protected virtual void AssignOnShow() {
            OnShow = new Method() {
                Logic = new Logic() {
                    Calls = new LogicCall[] {
                        new LogicEval() {
                            // Repaints the first overlay in the client's overlay stack 50 ms after
                            // the popup is shown.
                            Expr = @"setTimeout(function(){ DevExpress.ui.dxOverlay.prototype._overlayStack()[0].repaint(); }, 50); \r\n"
                        }
                    }
                }
            };
        }

        protected virtual List<Component> CreateComponents() {
            var titleLabel = CreateTitleLabel();
            var navigateToDetailButton = CreateNavigateToDetailViewButton();

            var stackPanelComponent = new StackPanel() {
                Id = "MarkerPopupStackPanel",
                HorizontalAlign = "left",
                Style = new Dictionary<string, string>{
                    { "margin",  "15px 25px 15px 25px" }
                }
            };

            stackPanelComponent.Components = new List<Component>();
            stackPanelComponent.Components.Add(titleLabel);
            stackPanelComponent.Components.Add(navigateToDetailButton);
            
            return new List<Component> { stackPanelComponent };
        }

        protected virtual Label CreateTitleLabel() {

            // The label text is the title of the marker object passed in the marker parameter.
            var titleLabel = new Label() { Title = "Title", Text = "$model.marker.title", Id = "TitleLabel" };
            titleLabel.Style = new Dictionary<string, string> {
                {
                    "color", "#3C67BA"
                },
                {
                    "font-weight", "bold"
                },
                {
                    "font-size", "large"
                },
                {
                    "text-align", "left"
                }
            };
            return titleLabel;
        }

        protected virtual Button CreateNavigateToDetailViewButton() {
            // Starts from the localized ShowDetailsMapMessage text and lets handlers of
            // CustomizeLocalizedValue change it. The resulting LocalizedValue becomes the button
            // caption.
            var defaultShowDetailsMapMessage = CaptionHelper.GetLocalizedText("Messages", "ShowDetailsMapMessage");
            var localizeArgs = new LocalizeModelValueByPathEventArgs("Messages", "ShowDetailsMapMessage", "Value", defaultShowDetailsMapMessage);
            OnCustomizeLocalization(localizeArgs);

            // The button is hidden unless the caller passes isShowDetailsEnabled as true.
            var showDetailsButton = new Button() {
                Title = "Title",
                Text = localizeArgs.LocalizedValue,
                Id = "ShowDetailsButton",
                Visible = "$model.isShowDetailsEnabled",
                Style = new Dictionary<string, string> {
                    { "marginTop", "10px" },
                    { "marginLeft", "0px" },
                    { "marginRight", "0px" },
                    { "width", "100%" }
                },
                OnClick = new Method() {
                    Logic = new Logic() {
                        Calls = new LogicCall[] {
                            new LogicNavigateToView() {
                                // Navigates to the view whose id is in detailViewId and passes the
                                // object key under a computed property name: keyPropertyName Oid
                                // and currentObjectId 42 give { Oid: 42 }.
                                ViewIdExpr = "$model.detailViewId",
                                ViewParameters = new LogicParameter[] {
                                    new LogicParameter() { Name = "CurrentObjectEdit", ValueExpr = "{ [$model.keyPropertyName]: $model.currentObjectId }" }
                                }
                            }
                        }
                    }
                }
            };
            return showDetailsButton;
        }

        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;

        /// <summary>
        /// Raises CustomizeLocalizedValue only when a handler is attached; with no handler, args
        /// stays as constructed.
        /// </summary>
        protected virtual void OnCustomizeLocalization(LocalizeValueEventArgs args) {
            if(CustomizeLocalizedValue != null) {
                CustomizeLocalizedValue(this, args);
            }
        }
    }
}
