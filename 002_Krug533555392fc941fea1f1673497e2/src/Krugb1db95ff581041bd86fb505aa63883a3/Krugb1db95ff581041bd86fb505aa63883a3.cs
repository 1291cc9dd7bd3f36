namespace Krugb1db95ff581041bd86fb505aa63883a3
{
 using System.Windows.Forms;
 
 using Krug.Tools.Logging;
 using Krug.Tools.Scripting;
 using Krug.ObjectModel;
 
 using Krug.Tools;
 using Krug.Tools.Loggers;
 using Krug.Tools.Binding;
 using Krug.Tools.Persistency;
 using Krug.Tools.Scripting.Arguments;
 
 using Krug.ObjectModel.Events;
 using Krug.ObjectModel.Commands;
 using Krug.ObjectModel.Services;
 using Krug.ObjectModel.AlarmServiceInterfaces;
 using Krug.ObjectModel.Trees;
 
 using Krug.GraphicEngine.Library;
 using Krug.GraphicEngine.Pages;
 using Krug.GraphicEngine.Primitives;
 using Krug.GraphicEngine.Primitives.PrimitiveTable;
 using Krug.GraphicEngine.DataSources;
 using Krug.GraphicEngine.Algorithms;
 using Krug.GraphicEngine.Algorithms.ClearPage;
 using Krug.GraphicEngine.Algorithms.DesignerAlgorithms;
 using Krug.GraphicEngine.Algorithms.PageEvents;
 using Krug.GraphicEngine.Algorithms.Reactions;
 using Krug.GraphicEngine.Algorithms.TimeImpulse;
 using Krug.GraphicEngine.Algorithms.TimeClock;
 using Krug.GraphicEngine.Algorithms.DateRange;
 using Krug.GraphicEngine.Algorithms.VariableDateRange;
 using Krug.GraphicEngine.Algorithms.VariableCalendar;
 using Krug.GraphicEngine.Algorithms.VariableTailCalendar;
 using Krug.GraphicEngine.Algorithms.VariableRange;
 using Krug.GraphicEngine.Algorithms.VariableColorSplash;
 using Krug.GraphicEngine.Algorithms.VariableCylindricalCircle;
 using Krug.GraphicEngine.Algorithms.VariableFrame;
 using Krug.GraphicEngine.Algorithms.VariableHorisontalBar;
 using Krug.GraphicEngine.Algorithms.VariableHorisontalPodlojka;
 using Krug.GraphicEngine.Algorithms.VariableMoveByVariable;
 using Krug.GraphicEngine.Algorithms.VariableOffsetXImpulse;
 using Krug.GraphicEngine.Algorithms.VariableOffsetYImpulse;
 using Krug.GraphicEngine.Algorithms.VariableReverseHorisontalBar;
 using Krug.GraphicEngine.Algorithms.VariableReverseVerticalBar;
 using Krug.GraphicEngine.Algorithms.VariableSquare;
 using Krug.GraphicEngine.Algorithms.VariableString;
 using Krug.GraphicEngine.Algorithms.VariableRotation;
 using Krug.GraphicEngine.Algorithms.CommandMix;
 using Krug.GraphicEngine.Algorithms.CommandSet;
 using Krug.GraphicEngine.Algorithms.Tricks;
 using Krug.GraphicEngine.Algorithms.RangeTransformation;
 using Krug.GraphicEngine.Algorithms.ReferenceVariable;
 using Krug.GraphicEngine.Algorithms.VariableArea;
 using Krug.GraphicEngine.Algorithms.VariableTextContent;
 using Krug.GraphicEngine.Algorithms.VariableTrend;
 using Krug.GraphicEngine.Algorithms.VariableHorisontalFill;
 using Krug.GraphicEngine.Algorithms.VariableVerticalFill;
 using Krug.GraphicEngine.Algorithms.VariableBackground;
 using Krug.GraphicEngine.Algorithms.VariableForeground;
 using Krug.GraphicEngine.Algorithms.VariableText;
 using Krug.GraphicEngine.Algorithms.VariableFilenamePicture;
 using Krug.GraphicEngine.Algorithms.VariableContainerData;
 using Krug.GraphicEngine.Algorithms.VariableDataTable;
 using Krug.GraphicEngine.Algorithms.Actions;
 using Krug.GraphicEngine.Algorithms.Events;
 using Krug.GraphicEngine.Algorithms.Page;
 using Krug.GraphicEngine.Algorithms.ChangeState;
 using Krug.GraphicEngine.Algorithms.TimingVariableString;
 using Krug.GraphicEngine.Algorithms.ObjectState;
 
}
