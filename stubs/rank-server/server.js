// Stand-in for the game's ranking server (the original is not rebuilt): a plain Socket.IO server that
// answers what the scripts send (socketTestKK, LogIn) with state kept in memory.
//   logIn                                   -> logIn
//   _logIn {nickName, unionId, headImgUrl}  -> remembers the player -> _logIn
//   _getLevelInfo {level, unionId}          -> _getLevelInfoCallBack
//   _getRank {unionId, score, level, ...}   -> keeps the player's best score on the level -> _getRankCallBack
// Both callbacks carry what Data.DynamicLoadRaingListData reads:
//   {content: {rank: [best three of the level, best first: {unionId, score, userHeadUrl, nickName}],
//              playerRank: {rank, score}}}      (rank 0 and score 0 for a player with no score there)
// Start: PORT=3000 node server.js  (binds 127.0.0.1; prints "rank-server listening on 127.0.0.1:PORT")
'use strict';
const http = require('http');
const { Server } = require('socket.io');

const port = Number(process.env.PORT || 3000);
const players = new Map(); // unionId -> {nickName, headImgUrl}
const scores = new Map();  // level -> Map(unionId -> best score)

function levelScores(level) {
  const key = String(level);
  if (!scores.has(key)) scores.set(key, new Map());
  return scores.get(key);
}

function ranking(level, unionId) {
  const ordered = [...levelScores(level)].sort((a, b) => b[1] - a[1]);
  const rank = ordered.slice(0, 3).map(([id, score]) => {
    const p = players.get(id) || { nickName: id, headImgUrl: '' };
    return { unionId: id, score, userHeadUrl: p.headImgUrl, nickName: p.nickName };
  });
  const at = ordered.findIndex(([id]) => id === String(unionId));
  const playerRank = at < 0 ? { rank: 0, score: 0 } : { rank: at + 1, score: ordered[at][1] };
  return { content: { rank, playerRank } };
}

const httpServer = http.createServer();
const io = new Server(httpServer);

io.on('connection', (socket) => {
  socket.on('logIn', () => socket.emit('logIn', { content: 'ok' }));

  socket.on('_logIn', (msg) => {
    msg = msg && typeof msg === 'object' ? msg : {};
    const unionId = String(msg.unionId ?? '');
    const player = { nickName: String(msg.nickName ?? unionId), headImgUrl: String(msg.headImgUrl ?? '') };
    players.set(unionId, player);
    socket.emit('_logIn', { content: { unionId, ...player } });
  });

  socket.on('_getLevelInfo', (msg) => {
    msg = msg && typeof msg === 'object' ? msg : {};
    socket.emit('_getLevelInfoCallBack', ranking(msg.level, msg.unionId));
  });

  socket.on('_getRank', (msg) => {
    msg = msg && typeof msg === 'object' ? msg : {};
    const unionId = String(msg.unionId ?? '');
    const score = Number(msg.score) || 0;
    const level = levelScores(msg.level);
    if (!level.has(unionId) || score > level.get(unionId)) level.set(unionId, score);
    socket.emit('_getRankCallBack', ranking(msg.level, unionId));
  });
});

httpServer.listen(port, '127.0.0.1', () => {
  console.log(`rank-server listening on 127.0.0.1:${httpServer.address().port}`);
});
