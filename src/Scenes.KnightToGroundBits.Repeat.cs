/*
 * Builds every card picture as a lazily run factory and draws the Knight, King/Queen, Ace and
 * shared decoration scenes onto a Picture. Scenes are built by combining canvas-sized masks with
 * Or, And and Minus, then filled or outlined in paint order, so later shapes cover earlier ones.
 * AllDrawn maps each card key to a factory once, when Drawn is initialised, and Has and Of only
 * look keys up in that map. No drawing happens until Of calls a factory.
 */
using System;
using System.Collections.Generic;
namespace KittyTarot
{
internal static partial class Scenes
{
/// <summary>
/// Layers pony, saddle, body, head, ribbon and arm, so each later shape overlaps the one before it.
/// Wands and Swords hold their item with different Held arguments and a different paw position from
/// Cups and Pentacles.
/// </summary>
private static void Knight(Picture p,int suit)
{
uint fur=CourtFur(suit);
uint ribbon=Palette.Ribbon(suit);
p.Paste(Pony(Palette.SkyBottom(suit)),0,5);
Mask saddle=Rect(13,41,27,49);
p.Blob(saddle,ribbon,0x54385CFF,true);
// Subtracting the saddle's Edge keeps the stitching off the outline; only even x on row 48 is lit,
// giving a dotted seam.
p.Fill(saddle.Minus(saddle.Edge()).And(Where((x,y)=>y==48&&x%2==0)),0xFFFFFFFF);
p.Blob(Ellipse(14,30,26,45),0xF0E8FFFF,0x54385CFF,true);
p.Fill(Rect(16,36,24,37),ribbon);
var head=CatHead(p,L,18,26,30,fur,Eyes.Open,0xFFE8A0FF,0,0);
int ears=head.Item1;
// The ribbon trails from the x value CatHead returns, so it follows the head wherever that method
// places it.
p.Blob(Line(2.6f,(ears-1,13),(ears-5,8f),(ears-10,9)),ribbon,0x54385CFF,true);
p.Blob(Line(3.4f,(24,36),(30,33)),0xF0E8FFFF,0x54385CFF,true);
if(suit==Deck.Wands||suit==Deck.Swords)
{
Held(p,suit,32,8,30);
p.Blob(Ellipse(30,31,34,35),fur,0x54385CFF,true);
}
else
{
Held(p,suit,33,26,22);
p.Blob(Ellipse(29,31,33,35),fur,0x54385CFF,true);
}
}
/// <summary>
/// Draws a court figure on a throne, with queen choosing between the queen and king variants.
/// Swords and Cups get yellow cloth, and the other suits get lavender.
/// </summary>
private static void Throne(Picture p,int suit,bool queen)
{
uint fur=CourtFur(suit);
uint ribbon=Palette.Ribbon(suit);
uint cloth=(suit==Deck.Swords||suit==Deck.Cups)?0xFFE8A0FFu:0xD6C4F7FFu;
uint clothDark=(suit==Deck.Swords||suit==Deck.Cups)?0xF6C86EFFu:0xB098E4FFu;
Mask back=Rect(10,16,39,64).Or(Circle(24.5f,16,9));
p.Blob(back,cloth,0x54385CFF,true);
// Intersecting the interior with a 1-pixel-wide annulus between radii 5.5 and 6.5 draws a darker
// ring inside the rounded top of the throne back.
p.Fill(back.Minus(back.Edge()).And(Circle(24.5f,16,6.5f).Minus(Circle(24.5f,16,5.5f))),clothDark);
Mask cushion=Rect(8,44,41,66);
p.Blob(cushion,cloth,0x54385CFF,true);
// Only cushion interior rows from 63 down get the darker cloth, shading its lower band.
p.Fill(cushion.Minus(cushion.Edge()).And(Where((x,y)=>y>=63)),clothDark);
p.Stamp(Sprites.Heart7,21,9,Sprites.Two(0xF496BAFFu,0x54385CFF));
Mask dress=Ellipse(13,30,36,46).Or(Poly((14,38),(35,38),(38,66),(11,66)));
p.Blob(dress,ribbon,0x54385CFF,true);
Mask dressFlat=dress.Minus(dress.Edge());
if(queen)
{
p.Fill(dressFlat.And(Poly((22,34),(27,34),(31,66),(18,66))),0xFFFFFFFF);
p.Fill(dressFlat.And(Where((x,y)=>y==58||y==W)).And(Poly((22,34),(27,34),(31,66),(18,66))),0xFFC4DAFF);
}
else
{
p.Fill(dressFlat.And(Line(3,(21,33),(17,66)).Or(Line(3,(28,33),(32,66)))),0xFFFFFFFF);
// Repeats the king's two trim lines but keeps pixels where (x+y)%4==0, e.g. (21,35) but not
// (22,35), giving a diagonal dot pattern.
p.Fill(dressFlat.And(Line(3,(21,33),(17,66)).Or(Line(3,(28,33),(32,66)))).And(Where((x,y)=>(x+y)%4==0)),0x8C6896FF);
}
var face=CatHead(p,17,19,32,33,fur,queen?Eyes.Happy:Eyes.Iris,0xFFE8A0FF,0,0);
int headX=face.Item1;
int headY=face.Item2;
if(!queen)
{
// The triangle hangs below the head position CatHead returns, from headY+6 to headY+10, and is
// drawn only for kings.
p.Blob(Poly((headX-3,headY+6f),(headX+3,headY+6f),(headX,headY+10f)),fur,0x54385CFF,true);
}
// The crown is placed relative to the returned head x but at a fixed y of 13.
p.Stamp(Sprites.Crown,headX-5,13,Key(('k',0x54385CFF),('y',0xFFE8A0FF),('Y',0xF6C86EFF),('r',0xF496BAFF),('b',0xBADCFAFF)));
p.Blob(Line(3.4f,(31,42),(33,38)),ribbon,0x54385CFF,true);
if(suit==Deck.Wands||suit==Deck.Swords)
{
Held(p,suit,R,L,34);
p.Blob(Ellipse(32,36,36,40),fur,0x54385CFF,true);
}
else
{
Held(p,suit,36,33,22);
p.Blob(Ellipse(31,37,35,41),fur,0x54385CFF,true);
}
p.Blob(Ellipse(17,46,22,50),fur,0x54385CFF,true);
if(queen&&suit==Deck.Wands)
{
SmallCat(p,8,54,0x8C6896FF);
}
}
/// <summary>
/// Any suit value other than Wands, Cups or Swords falls through to the Pentacles ace.
/// </summary>
private static Picture Ace(int suit)
{
switch(suit)
{
case Deck.Wands:return AceOfWands();
case Deck.Cups:return AceOfCups();
case Deck.Swords:return AceOfSwords();
default:return AceOfPentacles();
}
}
/// <summary>
/// Order matters here: the arm runs from near the left edge to the paw, the cloud is drawn over the
/// arm's root, and the paw is drawn last so it sits on top.
/// </summary>
private static void PawFromCloud(Picture p,float px,float py)
{
p.Blob(Line(6f,(3,py+1f),(px-2f,py)),0xFFF9F2FFu,0x54385CFF,true);
Cloud(p,0xFFFFFFFFu,0xD6C4F7FFu,(0,py-3f,5f),(6,py+1f,5.5f),(1,py+6f,5f));
p.Blob(Ellipse(px-5f,py-4f,px+4f,py+4f),0xFFF9F2FFu,0x54385CFF,true);
// Casting truncates toward zero, so a paw at 24.7 places its dots from x=24.
int x=(int)px;
int y=(int)py;
p.Dots(0x54385CFF,(x+2,y-1),(x+3,y-1),(x+2,y+2),(x+3,y+2));
p.Dots(0xFFC4DAFF,(x-2,y),(x-1,y));
}
private static Picture AceOfWands()
{
var p=new Picture(W,H);
SuitSky(p,Deck.Wands);
Sparkles(p,0xFFFFFFFF,(8,8),(42,12),(38,34),(6,26));
Mask range=Ellipse(-20,54,30,90).Or(Ellipse(20,50,70,90));
p.Fill(range,0xB4E6C8FF);
p.Fill(range.Edge(true),0x7EC4A0FF);
foreach(int x in new[]{37,44})
{
p.Blob(Rect(x,45,x+4,55).Or(Poly((x-0.5f,45.5f),(x+2,41),(x+4.5f,45.5f))),0xF0E8FFFFu,0x54385CFF,true);
p.Fill(Poly((x-0.5f,45),(x+2,41.5f),(x+4.5f,45)).Minus(Poly((x-0.5f,45.5f),(x+2,41),(x+4.5f,45.5f)).Edge()),0xF496BAFF);
}
p.Blob(Rect(39,49,46,55),0xF0E8FFFF,0x54385CFF,true);
p.Blob(Line(3.4f,(20,63),(29,25)),0xF0A078FF,0x54385CFF,true);
// Each tuple is (stem x, y, side); true puts the leaf tip 3 pixels right of the stem and false
// puts it 3 pixels left, e.g. (26,36,true) centres a leaf at x=29.
foreach(var leaf in new[]{(26f,36f,true),(23.5f,47f,false),(27.5f,30f,false)})
{
float tipX=leaf.Item3?leaf.Item1+3:leaf.Item1-3;
p.Blob(Ellipse(tipX-2,leaf.Item2-1,tipX+2,leaf.Item2+1),0x7EC4A0FF,0x54385CFF,true);
}
p.Fill(Ellipse(9,40,11,41).Or(Ellipse(36,22,38,23)),0x7EC4A0FF);
// Two circles plus a downward triangle form a heart shape.
Mask face=Circle(24.5f,15,4.6f).Or(Circle(33.5f,15,4.6f)).Or(Poly((20.2f,16.5f),(37.8f,16.5f),(29,27)));
p.Blob(face,0xF496BAFFu,0x54385CFF,true);
p.Fill(Circle(23.5f,14,1.4f),0xFFE4EEFF);
PawFromCloud(p,24,47);
return p;
}
private static Picture AceOfCups()
{
var p=new Picture(W,H);
SuitSky(p,Deck.Cups);
Sparkles(p,0xFFFFFFFF,(6,6),(42,9),(44,30),(4,24));
Mask sea=Where((x,y)=>y>=58);
p.Fill(sea,0xBADCFAFF);
p.Run(0,58,W,0x8CB8E8FF);
// Each wave is a 6×3 ellipse with a small pink dot near its centre.
foreach(var wave in new[]{(4,63),(38,61),(30,67)})
{
p.Blob(Ellipse(wave.Item1,wave.Item2,wave.Item1+6,wave.Item2+3),0x7EC4A0FF,0x54385CFF,true);
p.Fill(Circle(wave.Item1+3,wave.Item2+1,1),0xFFC4DAFF);
}
foreach(var fish in new[]{(14f,9f),(35f,40f)})
{
// Each pair gives a stream that leaves the cup at y=31, reaches its second x by y=40, then falls
// straight to the sea at y=58.
p.Blob(Line(2.2f,(fish.Item1,31),(fish.Item2,40),(fish.Item2,58)),0xE2F1FFFFu,0x8CB8E8FF,true);
}
Mask hand=Ellipse(13,18,37,50).And(Where((x,y)=>y>=31));
// The handle ring is drawn before the cup body so the body covers the ring's inner half.
p.Blob(Circle(37.5f,38,4.5f).Minus(Circle(37.5f,38,2)),0xFFFFFFFFu,0x54385CFF,true);
p.Blob(hand,0xFFFFFFFFu,0x54385CFF,true);
p.Fill(hand.Minus(hand.Edge()).And(Where((x,y)=>y>=37&&y<=38)),0xBADCFAFF);
// The rim ellipse goes on after the body so it reads as the cup's opening.
p.Blob(Ellipse(13,28,37,34),0xE2F1FFFFu,0x54385CFF,true);
p.Stamp(Sprites.Heart7,18,41,Sprites.Two(0xF496BAFFu,0x54385CFF));
p.Blob(Ellipse(16,50,34,54),0xBADCFAFF,0x54385CFF,true);
p.Stamp(Sprites.TinyBird,20,6,Key(('k',0x54385CFF),('b',0xFFFFFFFF),('B',0xF0E8FFFF),('y',0xF6C86EFF)));
p.Blob(Circle(24.5f,20,2.2f),0xFFF8D6FF,0x54385CFF,true);
p.Fill(Rect(24,19,25,21).Or(Rect(23,20,26,20)).And(Circle(24.5f,20,1.5f)),0xF6C86EFF);
PawFromCloud(p,25,56);
return p;
}
private static Picture AceOfSwords()
{
var p=new Picture(W,H);
SuitSky(p,Deck.Swords);
Sparkles(p,0xFFFFFFFF,(6,10),(41,6),(40,28),(5,33));
Mask tree=Poly((-2,60),(8,48),(14,54),(24,44),(34,54),(42,47),(52,56),(52,73),(-2,73));
p.Fill(tree,0xF0E8FFFF);
// The threshold alternates between 54 and 55 every three columns (x 0–2 use 54, x 3–5 use 55),
// giving a stepped shadow line.
p.Fill(tree.And(Where((x,y)=>y>=54+(x/3)%2)),0xD6C4F7FF);
p.Fill(tree.Edge(true),0xB098E4FF);
Mask blade=Rect(23,9,26,46).Or(Poly((23,9.5f),(24.5f,4),(26,9.5f)));
p.Blob(blade,0xFFFFFFFF,0x54385CFF,true);
// Columns from x=25 inside the blade are lighter, shading one side of it.
p.Fill(blade.Minus(blade.Edge()).And(Where((x,y)=>x>=25)),0xF0E8FFFF);
p.Blob(Rect(15,46,34,49),0xF6C86EFF,0x54385CFF,true);
p.Fill(Rect(24,47,25,48),0xF496BAFF);
p.Blob(Rect(23,W,26,58),0xF496BAFF,0x54385CFF,true);
p.Blob(Circle(24.5f,60,2.2f),0xFFE8A0FF,0x54385CFF,true);
p.Stamp(Sprites.Crown,19,11,Key(('k',0x54385CFF),('y',0xFFE8A0FF),('Y',0xF6C86EFF),('r',0xF496BAFF),('b',0xBADCFAFF)));
foreach(var spot in new[]{(17f,20f),(16f,24f),(32f,20f),(33f,24f)})
{
p.Blob(Ellipse(spot.Item1-1.5f,spot.Item2-1,spot.Item1+1.5f,spot.Item2+1.5f),0x7EC4A0FF,0x54385CFF,true);
}
PawFromCloud(p,24,54);
return p;
}
private static Picture AceOfPentacles()
{
var p=new Picture(W,H);
SuitSky(p,Deck.Pentacles);
Sparkles(p,0xFFFFFFFF,(6,7),(42,8),(43,31),(4,30));
p.Fill(Where((x,y)=>y>=55),0xB4E6C8FF);
p.Run(0,55,W,0x7EC4A0FF);
p.Fill(Poly((22,55),(27,55),(33,73),(16,73)),0xFFF8D6FF);
// Rectangles overhang the canvas on both sides, so the bushes reach the edges.
Mask bush=Rect(-1,52,16,60).Or(Rect(33,52,W,60));
p.Blob(bush,0x7EC4A0FF,0x58A480FF,false);
// The inner ellipse is shifted down by 4 pixels, so the ring is thicker at the top; rows below 60
// are cut away.
Mask ring=Ellipse(14,44,35,66).Minus(Ellipse(18,48,31,70)).And(Where((x,y)=>y<=60));
p.Blob(ring,0x7EC4A0FF,0x58A480FF,true);
foreach(var tuft in new[]{(15,53),(19,46),(29,46),(33,52),(24,44),(3,55),(44,55)})
{
// Offsetting by one pixel places each flower on its listed point; a 'y' letter gets the darker
// pink.
p.Stamp(Sprites.Flower,tuft.Item1-1,tuft.Item2-1,letter=>letter=='y'?0xD66E9CFFu:0xF496BAFFu);
}
Mask coin=Circle(25,26,12);
p.Blob(coin,0xFFE8A0FF,0x54385CFF,true);
p.Fill(Circle(25,26,9.5f).Minus(Circle(25,26,8.6f)),0xF6C86EFF);
p.Blob(Mask.Star(W,H,25,26.5f,7.5f,3.2f,5),0xFFFFFFFF,0x54385CFF,true);
p.Fill(Circle(20,19,1.2f),0xFFF8D6FF);
PawFromCloud(p,25,41);
return p;
}
/// <summary>
/// Majors is filled first; suit cards are then set through the indexer, which overwrites rather
/// than throws if a key repeats. Copying s and value into loop-local variables gives each lambda
/// its own value instead of the shared loop variable.
/// </summary>
static Dictionary<int,Func<Picture>> AllDrawn()
{
var all=Majors();
for(int s=0;s<4;s++)
{
int suit=s;
all[Deck.Card(suit,Deck.Ace)]=()=>Ace(suit);
for(int value=2;value<=10;value++)
{
int v=value;
all[Deck.Card(suit,v)]=()=>NumberCard(suit,v);
}
for(int value=11;value<=14;value++)
{
int v=value;
all[Deck.Card(suit,v)]=()=>Court(suit,v);
}
}
return all;
}
/// <summary>
/// A collection initializer calls Add, so a duplicate key throws while the type initialises.
/// </summary>
static Dictionary<int,Func<Picture>> Majors()
{
return new Dictionary<int,Func<Picture>>
{
{Deck.TheFool,Fool},
{Deck.TheMagician,Magician},
{Deck.TheHighPriestess,HighPriestess},
{Deck.TheEmpress,Empress},
{Deck.TheEmperor,Emperor},
{Deck.TheHierophant,Hierophant},
{Deck.TheLovers,Lovers},
{Deck.TheChariot,Chariot},
{Deck.Strength,Strength},
{Deck.TheHermit,Hermit},
{Deck.WheelOfFortune,Wheel},
{Deck.Justice,Justice},
{Deck.TheHangedMan,HangedMan},
{Deck.Death,Death},
{14,Temperance},
{Deck.TheDevil,Devil},
{Deck.TheTower,Tower},
{Deck.TheStar,Star},
{Deck.TheMoon,Moon},
{Deck.TheSun,Sun},
{Deck.Judgement,Judgement},
{Deck.TheWorld,World}
};
}
public static bool Has(int card)
{
return Drawn.ContainsKey(card);
}
/// <summary>
/// Returns null for unknown cards; otherwise it runs the factory on every call, so nothing is
/// cached here.
/// </summary>
public static Picture Of(int card)
{
Func<Picture> make;
return Drawn.TryGetValue(card,out make)?make():null;
}
/// <summary>
/// Each helper builds a mask the size of the W×H canvas, so masks from different helpers can be
/// combined.
/// </summary>
static Mask Ellipse(float left,float top,float right,float bottom){return Mask.Ellipse(W,H,left,top,right,bottom);}
static Mask Circle(float cx,float cy,float radius){return Mask.Circle(W,H,cx,cy,radius);}
static Mask Rect(int left,int top,int right,int bottom){return Mask.Rect(W,H,left,top,right,bottom);}
static Mask Poly(params (float,float)[] points){return Mask.Polygon(W,H,points);}
static Mask Line(float thickness,params (float,float)[] points){return Mask.Line(W,H,thickness,points);}
static Mask Where(Func<int,int,bool> inside){return Mask.Of(W,H,inside);}
/// <summary>
/// Scans the pairs in order and returns the first match, or 0 for a letter not listed.
/// </summary>
static Func<char,uint> Key(params (char,uint)[] pairs)
{
return letter=>
{
foreach(var pair in pairs)
{
if(pair.Item1==letter)return pair.Item2;
}
return 0;
};
}
static void Sparkles(Picture p,uint colour,params (int,int)[] at)
{
foreach(var spot in at)p.Stamp(Sprites.Spark3,spot.Item1,spot.Item2,colour);
}
static void Hearts(Picture p,uint colour,params (int,int)[] at)
{
foreach(var spot in at)p.Stamp(Sprites.Heart5,spot.Item1,spot.Item2,colour);
}
static void GroundBits(Picture p,(int,int)[] tufts,(int,int)[] flowers)
{
foreach(var tuft in tufts)p.Stamp(Sprites.Tuft,tuft.Item1,tuft.Item2,0x7EC4A0FF);
foreach(var flower in flowers)p.Stamp(Sprites.Flower,flower.Item1,flower.Item2,letter=>letter=='y'?0xF6C86EFF:0xF496BAFF);
}
/// <summary>
/// Indexed by pip count: entry n holds n positions, and entries 0 and 1 are null.
/// </summary>
static readonly (int,int)[][] PipLayouts=
{
null,null,
new[]{(24,18),(24,42)},
new[]{(14,20),(35,20),(24,43)},
new[]{(14,18),(35,18),(14,44),(35,44)},
new[]{(14,15),(35,15),(24,31),(14,47),(35,47)},
new[]{(14,13),(35,13),(14,35),(35,35),(14,57),(35,57)},
new[]{(14,13),(35,13),(24,24),(14,35),(35,35),(14,57),(35,57)},
new[]{(14,13),(35,13),(24,24),(14,35),(35,35),(24,46),(14,57),(35,57)},
new[]{(14,9),(35,9),(14,24),(35,24),(24,31),(14,39),(35,39),(14,54),(35,54)},
new[]{(14,9),(35,9),(24,16),(14,24),(35,24),(14,39),(35,39),(24,46),(14,54),(35,54)}
};
static readonly (uint,Eyes,uint)[] Peekers=
{
(0xFFFFFFFF,Eyes.Open,0xFFC8A6FF),
(0xFFC8A6FF,Eyes.Happy,0),
(0xF0E8FFFF,Eyes.Open,0),
(0x8C6896FF,Eyes.Iris,0),
(0xFFF9F2FF,Eyes.Sleepy,0),
(0xFFFFFFFF,Eyes.Happy,0x8C6896FF),
(0xFFF8D6FF,Eyes.Open,0xFFC8A6FF),
(0xD6C4F7FF,Eyes.Happy,0),
(0xFFE2CEFF,Eyes.Open,0),
};
/// <summary>
/// Because this initialiser only stores factories, it draws nothing while the type is being set up.
/// </summary>
static readonly Dictionary<int,Func<Picture>> Drawn=AllDrawn();
}
}
